/*
 * Grows an alien gunk patch up out of the floor and removes it when it hatches, when it is killed,
 * or, for blue gunk, when the player comes within one unit. Start randomises the footprint and
 * places the patch below its resting height. Update then eases its scale and height in over one
 * second, runs the hatch countdown and checks health. A ForkLiftScript with isDynamicCar set drops
 * health to zero on contact. removeMe spawns aliens or a burst from the player's VariableScript
 * prefabs before destroying the object; a blue patch the player reaches just vanishes.
 */
using UnityEngine;

public class AlienGunkScript : MonoBehaviour {
	public GameObject objMeshRender;
	public int spawnAlienEggNumber;
	public float health = 50f;
	public float timeBeforeHatching;
	private float timeBeforeHatchingMax;
	/// <summary>
	/// Starts at -1 so the patch sits one unit below its resting height. Update adds Time.deltaTime
	/// and clamps at 0, so the rise takes one second.
	/// </summary>
	private float zPercent = -1f;
	public bool blueGunk;
	
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	
	void Start () {
	    zPercent = -1f;
		timeBeforeHatchingMax = timeBeforeHatching;
		
		randomZ = 0.1f;
		
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));

		// x is scaled by 0.45 to 0.95 and y by 1.5. The next line makes z the new x times 0.875 to
		// 1.125, so the footprint stays roughly round.
		transform.localScale = new Vector3(transform.localScale.x * (0.7f + Random.value * 0.5f - 0.25f), transform.localScale.y * 1.5f, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.x * (1f + Random.value * 0.25f - 0.125f));
		
		storeScale = transform.localScale;
		// timeA is still 0 here, so the patch appears at 0.1 scale.
		transform.localScale = Vector3.Lerp(new Vector3(0.1f, 0.1f, 0.1f), storeScale, timeA);
		transform.position = new Vector3(transform.position.x,randomZ + zPercent,transform.position.z);
	}
	
	float randomZ;
	int tempRandom;
	int i;
	Vector3 tempVector;
	float timeA;
	Vector3 storeScale;
	
	void Update () {
		timeA = Mathf.Min(timeA + Time.deltaTime,1.0f);
		if (timeA < 1) {
			transform.localScale = Vector3.Lerp(new Vector3(0.1f, 0.1f, 0.1f), storeScale, timeA);
		}else{
			transform.localScale = storeScale;
		}
		
		if (blueGunk) {
			if (playerObject != null && Vector3.Distance(playerObject.transform.position,transform.position) < 1.0f) {
				removeMe ();
			}
		}
		
		// A timeBeforeHatching of 0 or less at Start turns hatching off for good.
		if (timeBeforeHatchingMax > 0) {
			timeBeforeHatching -= Time.deltaTime;
			if (timeBeforeHatching <= 0) {
				removeMe ();
			}
		}

		
		if (health <= 0) {
			removeMe();
		}
		
		zPercent = Mathf.Min(zPercent + Time.deltaTime,0.0f);
		transform.position = new Vector3(transform.position.x,randomZ + zPercent,transform.position.z);
	}
	
	void OnCollisionEnter(Collision Other) {
		CheckCollision(Other.gameObject); 
     }
	
	void CheckCollision(GameObject Other) {
		if (Other.GetComponent(typeof(ForkLiftScript))) {
			
			ForkLiftScript ptrForkliftScript = (ForkLiftScript)Other.GetComponent(typeof(ForkLiftScript));
			if (ptrForkliftScript.isDynamicCar) {
				ptrScriptAIplayer.ptrScriptVariable.statGrandTotalEggKills ++;
				health = 0;
			}
		}
	}
	
	// A hatched patch releases its aliens, a killed one bursts; with the player gone it only
	// disappears.
	void removeMe () {
		if (ptrScriptAIplayer != null) {
			if (timeBeforeHatchingMax > 0 && timeBeforeHatching <= 0 && health > 0) {
				for (i = 0; i < spawnAlienEggNumber; i++) {
					Instantiate(ptrScriptAIplayer.ptrScriptVariable.objSpawnAlienInEgg, transform.position, Quaternion.identity);
				}
			}else if (health <= 0) {
				if (blueGunk) {
					Instantiate(ptrScriptAIplayer.ptrScriptVariable.parAlienExplodeBlue, transform.position, Quaternion.identity);
				}else{
					Instantiate(ptrScriptAIplayer.ptrScriptVariable.parAlienExplodeSmall, transform.position, Quaternion.identity);
				}
			}
		}
		Destroy(gameObject);
	}
}
