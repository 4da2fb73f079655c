using UnityEngine;

/// <summary>
/// Destroys its object after removeAfterTimeMax seconds, or once the player is farther away than
/// removeDistanceFromPlayer; a value that is not positive turns that check off. It can also pin the
/// object's height. At start, if the player's health is 400 or less, it shortens the particle life
/// of the listed emitters in proportion to that health.
/// </summary>
public class RemoveScript : MonoBehaviour {
	//Use this for condensing code to do particle emitter with 1 ptrScriptAI class that this go
	public GameObject[] particleEmitGroup = new GameObject[] { };
	/// <summary>
	/// The loop indexes up to this count, so it must not exceed the length of particleEmitGroup.
	/// </summary>
	public int particleEmitGroupSize = 0;
	public float yPos = 0;
	
	public float	removeAfterTimeMax;
	public float	removeDistanceFromPlayer;
	
	private	GameObject	playerObject;
	
	private	float	removeAfterTime = -1.0f;
	
	private AIScript ptrScriptAIplayer;
	private int i;
	private float tempValue;

	void	Start () {
		removeAfterTime			= removeAfterTimeMax;
		playerObject				= GameObject.FindWithTag("Player");
		if (playerObject != null)
		{
			ptrScriptAIplayer		= (AIScript)playerObject.GetComponent(typeof(AIScript));
			if ((particleEmitGroupSize > 0) && (ptrScriptAIplayer.health <= 400.0f))
			{
				for (i = 0; i < particleEmitGroupSize; i += 1)
				{
					// Example: health 200 gives 0.5, which halves minEnergy; health 20 is clamped
					// to 0.1. maxEnergy is then set equal to minEnergy, so every particle lasts
					// the same time.
					tempValue = Mathf.Clamp((ptrScriptAIplayer.health / 400.0f), 0.1f, 1.0f);
					if (particleEmitGroup[i] != null)
					{
						particleEmitGroup[i].particleEmitter.minEnergy *= tempValue;
						particleEmitGroup[i].particleEmitter.maxEnergy = particleEmitGroup[i].particleEmitter.minEnergy;
					}
				}
			}
		}
	}
	
	private void Update () {
		//setup values - like removeAfterTime if -1 = no state change
		if		(removeAfterTime > 0.0f)
		{
			// The countdown runs only while the value is positive, so a starting value of 0 or
			// less turns off timed removal.
			removeAfterTime -=	Time.deltaTime;
			if		(removeAfterTime <= 0.0f)
			{
				removeMe();
			}
		}
		
		if((removeDistanceFromPlayer > 0.0f) && (playerObject != null) && (Vector3.Distance(transform.position, playerObject.transform.position) > removeDistanceFromPlayer))
		{
			removeMe();
		}
		
		if (yPos != 0)
		{
			// A yPos of 0 means the height is not pinned.
			transform.position = new Vector3(transform.position.x, yPos, transform.position.z);
		}
	}
	
	void removeMe()
	{
		Destroy( gameObject );
	}
}
