/*
 * Follows the player's x and z on every frame while keeping its own height, and copies the
 * player's rotation.
 */
using UnityEngine;

public class PositionObjectOnPlayerScript : MonoBehaviour {
	private GameObject playerObject;
	
	void Start () 
	{
		playerObject = GameObject.FindWithTag("Player");
	}
	
	private void Update () {
		if (playerObject != null)
		{
			transform.position = new Vector3(playerObject.transform.position.x, transform.position.y, playerObject.transform.position.z);
			transform.rotation = playerObject.transform.rotation;
		}
	}
}
