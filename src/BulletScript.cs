using UnityEngine;

/// <summary>
/// Every bullet: flies forward for timeAlive seconds and is removed on a hit. Its kind is set by the
/// flags below (none set is the semi-auto rifle); the mortar explodes where it stops.
/// </summary>
public class BulletScript : MonoBehaviour {
	public float damage;
	public float speed;
	public float timeAlive;
	public bool isMachineGun;
	public bool isShotgun;
	public bool isSniperRifle;
	public bool isFlameThrower;
	public bool isMortar;
	public bool isSteam;
	public bool isPush;
	public float pushForce;
	public bool shotByFriendlyAI;
	public bool noSound;
	
	GameObject playerObject;
	AIScript ptrScriptAIplayer;
	VariableScript ptrScriptVariable;
	AIScript ptrScriptAI;
	AlienGunkScript ptrScriptAlienGunk;
	soundMetalScript ptrScriptSoundMetal;
	float tempValue;
	float tempValue2;
	
	// Awake, not Start: a bullet can hit something in the physics step of the frame it was fired,
	// before its Start runs.
	void Awake () {
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
		ptrScriptVariable = ptrScriptAIplayer.ptrScriptVariable;
	}
	
	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
		timeAlive -= Time.deltaTime;
		if (timeAlive <= 0) {
			removeMe();
		}
	}
	
	void OnCollisionEnter (Collision Other) {
		ptrScriptAI = (AIScript)Other.gameObject.GetComponent(typeof(AIScript));
		// Bullets pass each other, and friendlies take no damage: the bullet flies on.
		if (Other.gameObject.GetComponent(typeof(BulletScript)) != null || (ptrScriptAI != null && ptrScriptAI.isFriendly)) {
			return;
		}
		if (isMortar) {
			removeMe();
		}else if (ptrScriptAI != null) {
			// The player's upgrade level of the weapon adds a quarter of the damage per level.
			tempValue = 0;
			if (!shotByFriendlyAI) {
				if (isMachineGun) {
					tempValue = ptrScriptVariable.machineGunDamageLevel;
				}else if (isShotgun) {
					tempValue = ptrScriptVariable.shotGunClipSizeLevel;
				}else if (isSniperRifle) {
					tempValue = ptrScriptVariable.sniperDamageLevel;
				}else if (isFlameThrower) {
					tempValue = ptrScriptVariable.flameThrowerDamageLevel;
				}else if (!isSteam && !isPush) {
					tempValue = ptrScriptVariable.semiAutoRifleDamageLevel;
				}
			}
			tempValue = damage * (1 + tempValue * 0.25f);
			if (isFlameThrower) {
				tempValue *= ptrScriptAIplayer.flameThrowerTempValue;
			}
			tempValue2 = ptrScriptAI.health;
			ptrScriptAI.health -= tempValue;
			if ((isSteam || isPush) && tempValue2 > 0 && ptrScriptAI.health <= 0) {
				ptrScriptVariable.statGrandTotalSteamKills++;
				if (ptrScriptAI.largePar) {
					ptrScriptVariable.statGrandTotalStrongSteamKills++;
				}
			}
			if (isPush && Other.rigidbody != null) {
				Other.rigidbody.AddForce(transform.forward * pushForce);
			}
			
			if (ptrScriptAI.smallPar) {
				Instantiate(ptrScriptVariable.parAlienHitSmall, transform.position, Quaternion.identity);
			}else if (ptrScriptAI.largePar) {
				Instantiate(ptrScriptVariable.parAlienHitLarge, transform.position, Quaternion.identity);
			}else{
				Instantiate(ptrScriptVariable.parAlienHit, transform.position, Quaternion.identity);
			}
			if (!noSound) {
				if (isFlameThrower) {
					// One flame hit sound every 0.1 s at most, across all flame bullets.
					if (ptrScriptVariable.timeSinceLastFlameSound <= 0) {
						Instantiate(ptrScriptVariable.sndHitAlienFlameThrower, transform.position, Quaternion.identity);
						ptrScriptVariable.timeSinceLastFlameSound += 0.1f;
					}
				}else if (ptrScriptAI.largePar) {
					Instantiate(ptrScriptVariable.sndHitAlienStrong, transform.position, Quaternion.identity);
				}else{
					Instantiate(ptrScriptVariable.sndHitAlien, transform.position, Quaternion.identity);
				}
			}
			// A sniper bullet goes through every alien without noPenetration.
			if (!isSniperRifle || ptrScriptAI.noPenetration) {
				removeMe();
			}
		}else if (Other.gameObject.GetComponent(typeof(AlienGunkScript)) != null) {
			ptrScriptAlienGunk = (AlienGunkScript)Other.gameObject.GetComponent(typeof(AlienGunkScript));
			if (ptrScriptAlienGunk.health > 0 && ptrScriptAlienGunk.health - damage <= 0) {
				ptrScriptVariable.statGrandTotalEggKills++;
			}
			ptrScriptAlienGunk.health -= damage;
			removeMe();
		}else if (Other.gameObject.GetComponent(typeof(soundMetalScript)) != null) {
			ptrScriptSoundMetal = (soundMetalScript)Other.gameObject.GetComponent(typeof(soundMetalScript));
			if (ptrScriptSoundMetal.explodeOnBulletHit) {
				ptrScriptSoundMetal.health -= damage;
			}
			if (!noSound) {
				Instantiate(ptrScriptVariable.sndHitBulletMetal, transform.position, Quaternion.identity);
			}
			removeMe();
		}else{
			Instantiate(ptrScriptVariable.parBulletMiss, transform.position, Quaternion.identity);
			if (!noSound) {
				Instantiate(ptrScriptVariable.sndHitBullet, transform.position, Quaternion.identity);
			}
			removeMe();
		}
	}
	
	// The mortar explodes like a blown-up drum, with the large damage trigger.
	void removeMe () {
		if (isMortar) {
			Instantiate(ptrScriptVariable.parMortarExplode, transform.position, Quaternion.identity);
			Instantiate(ptrScriptVariable.objPlayerDamageTriggerLarge, transform.position, Quaternion.identity);
			Instantiate(ptrScriptVariable.sndExplosion, transform.position, transform.rotation);
		}
		Destroy(gameObject);
	}
}
