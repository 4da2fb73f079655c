/*
 * Sets this AudioSource's volume on every frame to its starting volume scaled by one minus the
 * shared musicVolume setting.
 */
using UnityEngine;

public class MusicVolumeScript : MonoBehaviour {

	AudioSource audioObj;
	float audioVolume;
	private	VariableScript	ptrScriptVariable;
	
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	
	void Awake () 
	{
		audioObj = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		// Example: a starting volume of 0.8 with musicVolume at 0.25 gives 0.6; musicVolume at 1
		// silences the source.
		audioVolume = Mathf.Min(audioObj.volume, 1);

		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer	= (AIScript)playerObject.GetComponent(typeof(AIScript));
		ptrScriptVariable		= (VariableScript)ptrScriptAIplayer.objVariable.GetComponent(typeof(VariableScript));
	}
	
	void Update () 
	{
		if (audioObj != null)
		{
			audioObj.volume = Mathf.Clamp(audioVolume * (1.0f - ptrScriptVariable.musicVolume), 0f, 1f);
		}
	}
}
