using UnityEngine;

/// <summary>
/// Driven by two one-shot flags: setting setSteamActive or setSteamInactive applies the change once
/// and clears the flag.
/// </summary>
public class SteamEmitScript : MonoBehaviour
{
	
	public bool setSteamActive;
	public bool setSteamInactive;
	
	public GameObject objBulletEmit;
	public GameObject objParticleFX1;
	public GameObject objParticleFX2;
	public GameObject sndSteam;
	
	
	private AudioSource audioObj;
	
	

	
	/// <summary>
	/// Stays set between the flag frames, so particle emission is reapplied every frame.
	/// </summary>
	private bool isSteamActive;
	
	// Use this for initialization
	void Start ()
	{
		if (sndSteam != null)
		{
		// audioObj is only fetched when sndSteam exists, so every audio call below first checks
		// sndSteam.
		audioObj = (AudioSource)sndSteam.GetComponent(typeof(AudioSource));	
		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		//check is the steam component has been told to start
		if(setSteamActive)
		{
		setSteamActive = false;
		isSteamActive = true;
		if (objParticleFX1 != null)
		{
		objParticleFX1.active = true;
		}
		if (objParticleFX2 != null)
		{
		objParticleFX2.active = true;
		}
		
		objBulletEmit.active = true;
		}
		
		//if the emitter is active, run the sound
		if(objBulletEmit.active == true && sndSteam != null && Time.timeScale != 0 && audioObj.isPlaying == false)
		{
		audioObj.Play();
		}
		
		//if pause menu opens, stop the sound
		if(sndSteam != null && audioObj.isPlaying && Time.timeScale == 0)
		{
		audioObj.Stop();
		}
		
		
		
		//if the steam flow needs to be stopped, turn off the emitter and sound and make it false so we dont check it next frame
		if(setSteamInactive)
		{
		// Turning off the steam deactivates the bullet emitter but leaves the particle objects
		// active; they only stop emitting below.
		setSteamInactive = false;
		isSteamActive = false;
		objBulletEmit.active = false;
		if (sndSteam != null)
		{
		audioObj.Stop();
		}
		}
		
		//do non runtime emit checks
		if(isSteamActive)
		{
		if(objParticleFX1 != null)
		{
		objParticleFX1.particleEmitter.emit = true;
		}
		if (objParticleFX2 != null)
		{
		objParticleFX2.particleEmitter.emit = true;
		}
		} else {
		if(objParticleFX1 != null)
		{
		objParticleFX1.particleEmitter.emit = false;
		}
		if (objParticleFX2 != null)
		{
		objParticleFX2.particleEmitter.emit = false;
		}
		}
	}
}
