/*
 * Moves the object to height yPos once at start, keeping its x and z.
 */
using UnityEngine;

public class SetYpos : MonoBehaviour {
	public float yPos;
	
	
	void Start () 
	{
		transform.position = new Vector3(transform.position.x, yPos, transform.position.z);
	}
}
