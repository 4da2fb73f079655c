/*
 * Switches the renderer off and on every blinkTimeMax seconds, and destroys the object once the
 * player is gone.
 */
using UnityEngine;

public class LightBlinkScript : MonoBehaviour {
	public float blinkTimeMax = 1f;
	
	private GameObject playerObject;
	
	private float blinkTime = 0;
	private bool blinkState = false;
	
	private void Start()
	{
		playerObject = GameObject.FindWithTag("Player");
	}
	
	private void Update () {
		if (playerObject == null)
		{
			Destroy(gameObject);
		}
		
		blinkTime += Time.deltaTime;
		// With blinkTimeMax set to 1, the light stays on for one second and then off for one
		// second.
		if (blinkTime >= blinkTimeMax)
		{
			blinkTime = 0;
			if (blinkState)
			{
				renderer.enabled = false;
				blinkState = false;
			}
			else
			{
				renderer.enabled = true;
				blinkState = true;
			}
		}
	}
}
