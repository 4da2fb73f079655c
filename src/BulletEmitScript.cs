/*
 * Fires steam bullets, or push bullets when hydrantBullet is set, from the player's VariableScript
 * prefabs at a fixed interval.
 */
using UnityEngine;

public class BulletEmitScript : MonoBehaviour {
	public float bulletDelayMax = 0.2f;
	public float randomRotation = 16;
	float bulletDelay;
	public bool hydrantBullet;
	
	GameObject playerObject;
	AIScript ptrScriptAIplayer;
	
	void Start () {
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
		// Overrides any inspector value, so the interval is always 0.15 seconds.
		bulletDelayMax = 0.15f;
	}

	Vector3 createPosition;
	Vector3 rotationVector;
	GameObject bulletToSpawn;
	void Update () {
		bulletDelay -= Time.deltaTime;
		
		if (bulletDelay <= 0) {
			if (ptrScriptAIplayer != null) {
				bulletToSpawn = ptrScriptAIplayer.ptrScriptVariable.objBulletSteam;
				if (hydrantBullet) {
					bulletToSpawn = ptrScriptAIplayer.ptrScriptVariable.objBulletPush;
				}
				
				// Adding the interval instead of resetting it keeps the average rate. A frame that
				// leaves the delay at -0.02 brings the next shot after 0.13 seconds.
				bulletDelay += bulletDelayMax;
				CreateBullet();
			}
		}
	}
	
	// Fires along the emitter's forward, turned by up to half of randomRotation either way.
	void CreateBullet () {
		createPosition = transform.position;
		rotationVector = Quaternion.AngleAxis(Random.value * randomRotation - randomRotation * 0.5f, Vector3.up) * transform.forward;
		Instantiate(bulletToSpawn, createPosition, Quaternion.LookRotation(rotationVector));
	}
}
