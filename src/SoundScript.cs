/*
 * Sets each sound's volume from its starting volume scaled by one minus the shared musicVolume,
 * keeps a count of live sounds in soundCount, and mutes everything during the first half second
 * after a level loads. Ordinary sounds destroy themselves once playback stops and lower the count;
 * distance sounds fade to silence at 15 units; the flamethrower sound plays only while that weapon
 * is firing.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

	public bool isFlameThrower;
	public bool distanceVolume;

	AudioSource audioObj;
	public float audioVolume;
	private float timeAlive;
	private	VariableScript	ptrScriptVariable;
	private bool checkIfFinished;
	
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	
	void Awake () 
	{
		audioObj = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		// The starting volume is read once and capped at 1, and it serves as the base for all
		// later scaling.
		audioVolume = Mathf.Min(audioObj.volume, 1);

		playerObject = GameObject.FindWithTag("Player");
		// With the player gone there is no way to the variables, so the sound keeps its own volume.
		if (playerObject == null)
		{
			return;
		}
		ptrScriptAIplayer	= (AIScript)playerObject.GetComponent(typeof(AIScript));
		ptrScriptVariable		= (VariableScript)ptrScriptAIplayer.objVariable.GetComponent(typeof(VariableScript));
		if ((playerObject != null) && (ptrScriptVariable.soundCount > 30))
		{
		}
		// Every sound that finds the player adds one here, and self-removal in Update subtracts it
		// again.
		ptrScriptVariable.soundCount += 1;
		
		if ((ptrScriptAIplayer != null) && (audioObj != null))
		{

		}
		audioObj.volume = Mathf.Clamp(audioVolume * (1.0f - ptrScriptVariable.musicVolume), 0f, 1f);
		if (Time.timeSinceLevelLoad <= 0.5f)
		{
			audioObj.volume = 0.0f;
		}
		
	}
	
	void Update () 
	{
		if ((isFlameThrower) && (playerObject == null))
		{
			Destroy(gameObject);
		}
		
		// timeAlive is capped at 100 seconds.
		timeAlive = Mathf.Min(timeAlive + Time.deltaTime, 100.0f);
		
		if (isFlameThrower)
		{
			audioObj.volume = Mathf.Clamp(audioVolume * (1.0f - ptrScriptVariable.musicVolume), 0f, 1f);
		}
		
		if ((ptrScriptAIplayer != null) && (audioObj != null) && (!isFlameThrower))
		{
			audioObj.volume = Mathf.Clamp(audioVolume * (1.0f - ptrScriptVariable.musicVolume), 0f, 1f);
			// checkIfFinished becomes true only at the end of the first Update, so a sound is
			// never destroyed in its first frame. Distance sounds never remove themselves this
			// way.
			if ((!audioObj.isPlaying) && (checkIfFinished) && (!distanceVolume))
			{
				ptrScriptVariable.soundCount -= 1;
				Destroy(gameObject);
			}
			
			if (distanceVolume)
			{
				float distance;
				//max distance 15
				distance = Mathf.Min(Vector3.Distance(transform.position, playerObject.transform.position), 15.0f);
				// Example: at 6 units the volume is multiplied by 1 - 6/15 = 0.6; at 15 units or
				// more it is silent.
				audioObj.volume *= (1.0f - (distance / 15.0f));
			}
		}
		
		if (Time.timeSinceLevelLoad <= 0.5f)
		{
			audioObj.volume = 0.0f;
		}
		
		// From the second frame on, a stopped ordinary sound counts as finished.
		checkIfFinished = true;
		
		handleSpecialEvents();
	}
	
	private void handleSpecialEvents()
	{
		if (isFlameThrower && (ptrScriptAIplayer != null))
		{
			// The sound plays while the flamethrower is selected, the left mouse button is held,
			// the game is not paused (timeScale is not zero) and the clip still has fuel; in any
			// other case it is stopped.
			if ((ptrScriptAIplayer.selectedWeapon == ptrScriptAIplayer.weaponFlameThrower) && (Input.GetMouseButton(0)) && (Time.timeScale != 0) && (ptrScriptAIplayer.clipSizeFlameThrowerRemaining > 0))
			{
				if (!audioObj.isPlaying)
				{
					audioObj.Play();//start playing for first time if firing weapon
				}
			}
			else if (audioObj.isPlaying)
			{
				audioObj.Stop();//else stop playing if weapon isnt firing
			}
		}
	}
}
