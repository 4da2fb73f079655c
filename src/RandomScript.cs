/*
 * Randomizes an object once at start. It can set a random yaw, stretch the width and depth, and
 * raise the height, each by a random amount within the configured limit.
 */
using UnityEngine;

public class RandomScript : MonoBehaviour {
	
	public	bool	randomRotation			= false;
	public	float	randomScaleX	= 0.0f;
	public	float	randomScaleZ	= 0.0f;
	
	private float randomValue;
	
	public	float	randomYpos		= 0.0f;
		

	void Start () 
	{
		if (randomRotation)
		{
			transform.eulerAngles = new Vector3(0, Random.value * 360, 0);
		}
		
		if ((randomScaleX != 0) || (randomScaleZ != 0))
		{
			// One random value drives both axes. Example: randomScaleX 0.5, randomScaleZ 1 and a
			// value of 0.4 give scale factors of 1.2 and 1.4.
			randomValue = Random.value;
			transform.localScale = new Vector3(transform.localScale.x * (1.0f + randomScaleX * randomValue), 
											   transform.localScale.y,
											   transform.localScale.z * (1.0f + randomScaleZ * randomValue));
		}
		
		if (randomYpos != 0.0f)
		{
			// The object is raised by anywhere from 0 up to randomYpos.
			transform.position = new Vector3(transform.position.x, 
											 transform.position.y + Random.value * randomYpos, 
											 transform.position.z);
		}
		
	}
}
