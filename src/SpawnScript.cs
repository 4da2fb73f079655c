using UnityEngine;

/// <summary>
/// Spawns objSpawnOnTime at this position every spawnInterval seconds until enemiesToSpawn runs
/// out, only while the player is in objRoom, or always if objRoom is unset.
/// </summary>
public class SpawnScript : MonoBehaviour
{

	
	public float spawnInterval = 1f;
	public float enemiesToSpawn = 10;
	
	
	public GameObject objSpawnOnTime;
	public GameObject objRoom;
	
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	
	
	private float timeSinceLastSpawn;
	
	
	
	// Use this for initialization
	void Start ()
	{
		
		//object refs
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript) playerObject.GetComponent(typeof(AIScript));
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		//check if the spawn room has been defined, if it has check to see if its the current room, if not return
		if(objRoom != null && objRoom != ptrScriptAIplayer.ptrScriptVariable.objCurrentRoom)
		{
			// Leaving the room pauses the countdown instead of resetting it.
			return;
		}
		
		
		//check if the object spawn is not null and has spawns left over
		if(objSpawnOnTime != null && enemiesToSpawn > 0)
		{
			// The timer starts at 0, so the first enemy appears on the first active frame.
			timeSinceLastSpawn -= Time.deltaTime;
			if(timeSinceLastSpawn <= 0)
			{
				enemiesToSpawn -=1;
				// Adding the interval instead of setting it keeps the leftover time, so a long
				// frame does not push later spawns back.
				timeSinceLastSpawn += spawnInterval;
				
				Instantiate(objSpawnOnTime, transform.position, Quaternion.identity);
			}
		}
	}
}
