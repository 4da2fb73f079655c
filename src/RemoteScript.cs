/*
 * Blows up when left ctrl is pressed. The key sets health to zero, and the check later in the same
 * frame spawns the explosion, the damage trigger and the sound held by the player's
 * VariableScript, then destroys the object.
 */
using UnityEngine;

public class RemoteScript : MonoBehaviour {
	public float	health				= 1.0f;
	
	private Vector3 tempVector;
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	
	void Start()
	{
		playerObject = GameObject.FindWithTag("Player");
		if(playerObject != null)
		{
			// The player's AIScript is where removeMe gets the prefabs it spawns.
			ptrScriptAIplayer		= (AIScript)playerObject.GetComponent(typeof(AIScript));
		}
	}
	
	private void Update () {
		if (Input.GetKeyDown ("left ctrl") ) 
		{
			health = 0;
		}
		
		if(health <= 0)
		{
			removeMe();
		}
	}
	
	/// <summary>
	/// Health can also reach zero from outside, so removeMe runs on whichever frame first sees
	/// health at or below zero.
	/// </summary>
	private void removeMe()
	{
		Instantiate(ptrScriptAIplayer.ptrScriptVariable.parMortarExplode, transform.position, Quaternion.identity);
		Instantiate(ptrScriptAIplayer.ptrScriptVariable.objPlayerDamageTriggerLarge, transform.position, Quaternion.identity);
		Instantiate(ptrScriptAIplayer.ptrScriptVariable.sndExplosion, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
