/*
 * Holds the object at its starting height and allows only rotation around the vertical axis, every
 * frame; it can also pick a random starting yaw.
 */
using UnityEngine;

public class PhysicsObjectScript : MonoBehaviour {
	public bool randomRotation = false;
	
	private float storeYpos;
	
	void Start () 
	{
		storeYpos = transform.position.y;
		if (randomRotation)
		{
			transform.eulerAngles = new Vector3(0, Random.value * 360, 0);
		}
	}
	
	private void Update () {
		// Physics can still move the object in x and z; only the height and the tilt are reset.
		transform.position = new Vector3(transform.position.x, storeYpos, transform.position.z);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}
}
