/*
 * Applies one burst of damage to whatever enters this trigger. Unless dontDestroy is set, it
 * removes itself after a few frames and records its kill count. Friendly AI take fixed damage.
 * Enemies lose the damage field and count as kills when their health drops to zero or below. Gunk
 * patches also lose the damage field, and grenades and remotes have their health set to zero.
 */
using UnityEngine;

public class DamageTriggerScript : MonoBehaviour {

	AIScript ptrScriptAI;
	AlienGunkScript ptrScriptAlienGunk;
	GeizerSteamScript ptrScriptGeizerSteam;
	RemoteScript ptrScriptRemote;
	GrenadeScript ptrScriptGrenade;
	
	public float damage;
	float totalTriggerKills = 0;
	GameObject playerObject;
	AIScript ptrScriptAIplayer;
	
	float destroyNow;
	
	public bool dontDestroy;
	
	void Start () {
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
	}
	
	void Update () {
		if (!dontDestroy) {
			// destroyNow counts Update calls from 0, so the trigger is destroyed on its fourth
			// frame. statLargestSingleExplosionKills keeps the highest kill count any trigger
			// reached.
			if (destroyNow >= 3) {
				if (totalTriggerKills > ptrScriptAIplayer.ptrScriptVariable.statLargestSingleExplosionKills) {
					ptrScriptAIplayer.ptrScriptVariable.statLargestSingleExplosionKills = totalTriggerKills;
				}
				Destroy(gameObject);
			}
			destroyNow ++;
		}
	}

	void OnTriggerEnter(Collider Other) {         
		if (Other.gameObject.GetComponent(typeof(AIScript))) {
			ptrScriptAI = (AIScript)Other.gameObject.GetComponent(typeof(AIScript));
			if (ptrScriptAI.isFriendly) {
				// The player takes 250 only from a destroyable trigger. Other friendlies, and the
				// player under a dontDestroy trigger, take 25; the damage field is ignored for
				// both.
				if (ptrScriptAI.thisIsPlayer && !dontDestroy) {
					ptrScriptAI.health -= 250;
				}else{
					ptrScriptAI.health -= 25;
				}
				
				Instantiate(ptrScriptAI.ptrScriptVariable.parPlayerHit,new Vector3(Other.transform.position.x,-0.3f,Other.transform.position.z),Quaternion.identity);
			}else{
				ptrScriptAI.health -= damage;
				
				if (ptrScriptAI.health <= 0) {
					totalTriggerKills ++;
				}
			}
		}else if (Other.GetComponent(typeof(AlienGunkScript))) {
			ptrScriptAlienGunk = (AlienGunkScript)Other.GetComponent(typeof(AlienGunkScript));
			// The patch removes itself once its own health reaches zero; only then is its collider
			// dropped, so a patch that survives can still be hit.
			ptrScriptAlienGunk.health -= damage;
			if (ptrScriptAlienGunk.health <= 0) {
				Destroy(Other);
			}
		}else if (Other.gameObject.GetComponent(typeof(GrenadeScript))) {
			ptrScriptGrenade = (GrenadeScript)Other.gameObject.GetComponent(typeof(GrenadeScript));
			ptrScriptGrenade.health = 0;
		}else if (Other.gameObject.GetComponent(typeof(RemoteScript))) {
			ptrScriptRemote = (RemoteScript)Other.gameObject.GetComponent(typeof(RemoteScript));
			ptrScriptRemote.health = 0;
		}
    }
}
