/*
 * Handles a floor pickup that restores health, tops up ammo or hands over a weapon when the player
 * walks within reach. Start caches the player's AIScript and VariableScript and works out the
 * per-weapon ammo increments. Each frame Update calls checkDestruction to fill in weapon data or
 * drop pickups whose award flag is off, then collects by horizontal distance. CollectMe treats
 * health pickups on their own. Any other pickup tops up every reserve and then either sets fixed
 * infinite-ammo reserves or grants or upgrades a weapon. removeMe plays the pickup sound and
 * destroys the object, and OnGUI draws the pickup as a radar dot.
 */
using UnityEngine;

public class CollectableScript : MonoBehaviour {
	public bool isMachineGun;
	public bool isShotgun;
	public bool isSniperRifle;
	public bool isFlameThrower;
	public bool isHealth;
	public bool isInfiniteAmmo;
	float distanceToPlayer;
	/// <summary>
	/// Compared against horizontal distance only.
	/// </summary>
	float collectDistance = 2.0f;
	public bool removeIfNoAward;
	
	public float ammoPercent = 0.35f;
	int shortBurstAmmoIncrease = 0;
	int rifleAmmoIncrease = 0;
	int shotgunAmmoIncrease = 0;
	int sniperAmmoIncrease = 0;
	int flameThrowerAmmoIncrease = 0;
	
	public GameObject attachedSpriteRender;
	
	bool weaponCollect;
	public int weaponAmmo;
	public int weaponAmmoInClip;
	
	GameObject playerObject;
	AIScript ptrScriptAIplayer;
	VariableScript ptrScriptVariable;
	
	void Start () {
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
		ptrScriptVariable = ptrScriptAIplayer.ptrScriptVariable;
		
		// A boosted health pickup is drawn 1.5 times wider and deeper, and CollectMe gives it 1000
		// health instead of 500.
		if (isHealth && ptrScriptVariable.awardHealth) {
			transform.localScale = new Vector3(transform.localScale.x * 1.5f, transform.localScale.y, transform.localScale.z * 1.5f);
		}
		
		// Each increment is ammoPercent of that weapon's reserve maximum, truncated. With a
		// maximum of 500 and 0.35, the pickup adds 175.
		shortBurstAmmoIncrease = (int)(ptrScriptAIplayer.clipSizeShortBurstRemainingMax*ammoPercent);
		rifleAmmoIncrease = (int)(ptrScriptAIplayer.clipSizeRifleRemainingMax*ammoPercent);
		shotgunAmmoIncrease = (int)(ptrScriptAIplayer.clipSizeShotgunRemainingMax*ammoPercent);
		sniperAmmoIncrease = (int)(ptrScriptAIplayer.clipSizeSniperRemainingMax*ammoPercent);
		flameThrowerAmmoIncrease = (int)(ptrScriptAIplayer.clipSizeFlameThrowerRemainingMax*ammoPercent);
	}
	
	/// <summary>
	/// Runs every frame from Update. For weapon pickups it keeps the item at height 0.2 and marks
	/// it for weapon collection. It also loads the full reserve and clip sizes into weaponAmmo and
	/// weaponAmmoInClip. A pickup with removeIfNoAward whose award flag is off is destroyed
	/// instead. Health and ammo pickups pass through untouched.
	/// </summary>
	void checkDestruction () {
		//Make new collectables permanent so you can collect later on
		if (isMachineGun || isShotgun || isSniperRifle || isFlameThrower) {
			if (ptrScriptAIplayer != null) {
				transform.position = new Vector3(transform.position.x,0.2f,transform.position.z);
				weaponCollect = true;
				if (isMachineGun) {
					weaponAmmo = ptrScriptAIplayer.clipSizeRifleRemainingMax;
					weaponAmmoInClip = ptrScriptAIplayer.clipSizeRifleMax;
					if (removeIfNoAward && (ptrScriptVariable.awardMachineGun == false)) {
						Destroy(gameObject);
					}
				}
				if (isShotgun) {
					weaponAmmo = ptrScriptAIplayer.clipSizeShotgunRemainingMax;
					weaponAmmoInClip = ptrScriptAIplayer.clipSizeShotgunMax;
					if (removeIfNoAward && (ptrScriptVariable.awardShotgun == false)) {
						Destroy(gameObject);
					}
				}
				if (isSniperRifle) {
					weaponAmmo = ptrScriptAIplayer.clipSizeSniperRemainingMax;
					weaponAmmoInClip = ptrScriptAIplayer.clipSizeSniperMax;
					if (removeIfNoAward && (ptrScriptVariable.awardSniper == false)) {
						Destroy(gameObject);
					}
				}
				if (isFlameThrower) {
					weaponAmmo = ptrScriptAIplayer.clipSizeFlameThrowerRemainingMax;
					weaponAmmoInClip = ptrScriptAIplayer.clipSizeFlameThrowerMax;
					if (removeIfNoAward && (ptrScriptVariable.awardFlameThrower == false)) {
						Destroy(gameObject);
					}
				}
			}
		}
	}
	
	void Update () {
		checkDestruction();
			
		if (playerObject != null) {
			// Using the player's own y for the pickup makes this a horizontal distance, so a
			// height difference never blocks collection.
			distanceToPlayer = Vector3.Distance(playerObject.transform.position,new Vector3(transform.position.x,playerObject.transform.position.y,transform.position.z));
			if (distanceToPlayer < collectDistance) {
				CollectMe();
			}
		}
	}
	
	float tempValue;
	float tempValue2;
	void OnGUI () {
		if (playerObject != null) {
			if (ptrScriptAIplayer != null) {
				// No dot is drawn while the time scale is zero.
				if (Time.timeScale != 0) {
					tempValue = ptrScriptAIplayer.ptrScriptVariable.radarDotWidth;
					// Offsets beyond radarDotWidth are clamped, so far pickups sit on the radar's
					// edge. z is negated because GUI y grows downward.
					float tempX = Mathf.Clamp(transform.position.x - playerObject.transform.position.x,-tempValue,tempValue);
					float tempZ = Mathf.Clamp(transform.position.z - playerObject.transform.position.z,-tempValue,tempValue) * -1.0f;	
				
					// Maps the clamped range onto 42 pixels each way around (62, Screen.height -
					// 64). With radarDotWidth 20, a pickup 10 units east lands 21 pixels right of
					// centre; the -4 centres the 8x8 dot.
					tempX *= 42 / tempValue;
					tempZ *= 42 / tempValue;
					if (isHealth) {
						GUI.DrawTexture(new Rect(62 + tempX - 4,Screen.height-64+tempZ-4,8,8), ptrScriptAIplayer.ptrScriptVariable.texRadarBlue);
					}else{
						GUI.DrawTexture(new Rect(62 + tempX - 4,Screen.height-64+tempZ-4,8,8), ptrScriptAIplayer.ptrScriptVariable.texRadarYellow);
					}
				}
			}
		}
	}
	
	void CollectMe () {
		ptrScriptVariable.GUIweaponDropState = 0;
		
		//Health
		if (isHealth) {
			// A health pickup is only used when the player is hurt. At full health it returns and
			// stays in place, and is checked again each frame while the player remains in range.
			if (ptrScriptAIplayer.health < ptrScriptAIplayer.healthMax) {
				if (ptrScriptVariable.awardHealth) {
					// With healthMax 1000 and health 300, the boosted pickup brings health to 1000
					// and the normal one to 800.
					ptrScriptAIplayer.health = Mathf.Min(ptrScriptAIplayer.health + 1000,ptrScriptAIplayer.healthMax);
				}else{
					ptrScriptAIplayer.health = Mathf.Min(ptrScriptAIplayer.health + 500,ptrScriptAIplayer.healthMax);
				}
				removeMe();
			}
			return;
		}
		
		//Ammo
		ptrScriptAIplayer.clipSizeShortBurstRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeShortBurstRemaining + shortBurstAmmoIncrease,ptrScriptAIplayer.clipSizeShortBurstRemainingMax);
		ptrScriptAIplayer.clipSizeRifleRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeRifleRemaining + rifleAmmoIncrease,ptrScriptAIplayer.clipSizeRifleRemainingMax);
		ptrScriptAIplayer.clipSizeShotgunRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeShotgunRemaining + shotgunAmmoIncrease,ptrScriptAIplayer.clipSizeShotgunRemainingMax);
		ptrScriptAIplayer.clipSizeSniperRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeSniperRemaining + sniperAmmoIncrease,ptrScriptAIplayer.clipSizeSniperRemainingMax);
		ptrScriptAIplayer.clipSizeFlameThrowerRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeFlameThrowerRemaining + flameThrowerAmmoIncrease,ptrScriptAIplayer.clipSizeFlameThrowerRemainingMax);
		
		//If for ammo if infinite ammo
		if (isInfiniteAmmo) {
			ptrScriptAIplayer.clipSizeRifleRemaining = 350;
			ptrScriptAIplayer.clipSizeShotgunRemaining = 150;
			ptrScriptAIplayer.clipSizeSniperRemaining = 120;
			ptrScriptAIplayer.clipSizeFlameThrower = 2500;
			return;
		}
		
		//If for new weapon
		if (weaponCollect) {
			ptrScriptAIplayer.reloadDelay = 0.0f;
			if (isMachineGun) {
				// The first pickup of a weapon buys it, switches to it and sets its reserve; later
				// pickups upgrade it instead.
				if (!ptrScriptVariable.machineGunPurchased) {
					ptrScriptVariable.machineGunPurchased = true;
					ptrScriptAIplayer.currentWeapon = ptrScriptAIplayer.weaponRifle;
					ptrScriptAIplayer.selectedWeapon = ptrScriptAIplayer.weaponRifle;
					ptrScriptAIplayer.clipSizeRifleRemaining = 500;
				}else{
					// A repeat pickup adds 500, plus 500 per difficulty step past 20, capped at
					// 999. At difficulty 22 that is 1500 added before the cap.
					ptrScriptAIplayer.clipSizeRifleRemaining += 500;
					if (ptrScriptVariable.survivalLevelDifficulty >= 20) {
						ptrScriptAIplayer.clipSizeRifleRemaining += (int)(ptrScriptVariable.survivalLevelDifficulty-20)*500;
					}
					ptrScriptAIplayer.clipSizeRifleRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeRifleRemaining,999);
					// Damage level stops at 9 while clip size level keeps rising. The shown text
					// uses the damage level plus one.
					ptrScriptVariable.machineGunDamageLevel = Mathf.Min(ptrScriptVariable.machineGunDamageLevel+1,9);
					ptrScriptVariable.machineGunClipSizeLevel ++;
					ptrScriptAIplayer.clipSizeRifle += 12;
					ptrScriptVariable.GUIweaponLevelTextState = 10;
					tempValue = ptrScriptVariable.machineGunDamageLevel+1;
					ptrScriptVariable.GUIweaponLevelText = ptrScriptVariable.strTxtYourMachineGun + " " + tempValue;
					
					// Reload level climbs at most one step per pickup. It reaches 1, 2 and 3 once
					// clip size level is at least 2, 4 and 6, and stops at 3.
					tempValue = ptrScriptVariable.machineGunReloadLevel;
					if (tempValue < 3) {
						if (tempValue == 0) {
							if (ptrScriptVariable.machineGunClipSizeLevel >= 2) {
								ptrScriptVariable.machineGunReloadLevel ++;
							}
						}else if (tempValue == 1) {
							if (ptrScriptVariable.machineGunClipSizeLevel >= 4) {
								ptrScriptVariable.machineGunReloadLevel ++;
							}
						}else if (tempValue == 2) {
							if (ptrScriptVariable.machineGunClipSizeLevel >= 6) {
								ptrScriptVariable.machineGunReloadLevel ++;
							}
						}
					}
				}
			}
			
			if (isShotgun) {
				if (!ptrScriptAIplayer.ptrScriptVariable.shotgunPurchased) {
					ptrScriptVariable.shotgunPurchased = true;
					ptrScriptAIplayer.currentWeapon = ptrScriptAIplayer.weaponShotgun;
					ptrScriptAIplayer.selectedWeapon = ptrScriptAIplayer.weaponShotgun;
					// The shotgun gets 200 on purchase. Repeats add 200 plus 200 per difficulty
					// step past 20, capped at 400, and the text shows clip size level plus one.
					ptrScriptAIplayer.clipSizeShotgunRemaining = 200;
				}else{
					ptrScriptAIplayer.clipSizeShotgunRemaining += 200;
					if (ptrScriptVariable.survivalLevelDifficulty >= 20) {
						ptrScriptAIplayer.clipSizeShotgunRemaining += (int)(ptrScriptVariable.survivalLevelDifficulty-20)*200;
					}
					ptrScriptAIplayer.clipSizeShotgunRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeShotgunRemaining,400);
					ptrScriptVariable.shotGunClipSizeLevel ++;
					ptrScriptVariable.GUIweaponLevelTextState = 10;
					tempValue = ptrScriptVariable.shotGunClipSizeLevel+1;
					ptrScriptVariable.GUIweaponLevelText = ptrScriptVariable.strTxtYourShotgun + " " + tempValue;
					
					ptrScriptAIplayer.clipSizeShotgun += 2;	
					if (ptrScriptVariable.shotGunClipSizeLevel / ptrScriptVariable.shotGunClipSizeLevel == Mathf.Floor(ptrScriptVariable.shotGunClipSizeLevel / ptrScriptVariable.shotGunClipSizeLevel)) {
						ptrScriptVariable.shotGunBulletCountLevel ++;
					}
					
					// The shotgun reload ladder uses the same clip size thresholds, 2, 4 and 6.
					tempValue = ptrScriptVariable.shotGunReloadLevel;
					tempValue2 = ptrScriptVariable.shotGunClipSizeLevel;
					if (tempValue < 3) {
						if (tempValue == 0) {
							if (tempValue2 >= 2) {
								ptrScriptVariable.shotGunReloadLevel ++;
							}
						}else if (tempValue == 1) {
							if (tempValue2 >= 4) {
								ptrScriptVariable.shotGunReloadLevel ++;
							}
						}else if (tempValue == 2) {
							if (tempValue2 >= 6) {
								ptrScriptVariable.shotGunReloadLevel ++;
							}
						}
					}
				}
			}
			
			if (isSniperRifle) {
				if (!ptrScriptVariable.sniperPurchased) {
					ptrScriptVariable.sniperPurchased = true;
					ptrScriptAIplayer.currentWeapon = ptrScriptAIplayer.weaponSniper;
					ptrScriptAIplayer.selectedWeapon = ptrScriptAIplayer.weaponSniper;
					// The sniper gets 150 on purchase. Repeats add 150 plus 150 per difficulty
					// step past 20, capped at 300, and raise both damage and clip size levels by
					// one.
					ptrScriptAIplayer.clipSizeSniperRemaining = 150;
				}else{
					ptrScriptAIplayer.clipSizeSniperRemaining += 150;
					if (ptrScriptVariable.survivalLevelDifficulty >= 20) {
						ptrScriptAIplayer.clipSizeSniperRemaining += (int)(ptrScriptVariable.survivalLevelDifficulty-20)*150;
					}
					ptrScriptAIplayer.clipSizeSniperRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeSniperRemaining,300);
					ptrScriptVariable.sniperDamageLevel += 1;
					ptrScriptVariable.sniperClipSizeLevel += 1;
					ptrScriptVariable.GUIweaponLevelTextState = 10;
					tempValue = ptrScriptVariable.sniperDamageLevel+1;
					ptrScriptVariable.GUIweaponLevelText = ptrScriptVariable.strTxtYourSniperRifle + " " + tempValue;
					ptrScriptAIplayer.clipSizeSniper += 2;
					tempValue = ptrScriptAIplayer.ptrScriptVariable.sniperReloadLevel;
					// Sniper reload steps up from 0, 1 and 2 once clip size level reaches 2, 3 and
					// 5.
					if (tempValue < 3) {
						if (tempValue == 0) {
							if (ptrScriptVariable.sniperClipSizeLevel >= 2) {
								ptrScriptVariable.sniperReloadLevel ++;
							}
						}else if (tempValue == 1) {
							if (ptrScriptVariable.sniperClipSizeLevel >= 3) {
								ptrScriptVariable.sniperReloadLevel ++;
							}
						}else if (tempValue == 2) {
							if (ptrScriptVariable.sniperClipSizeLevel >= 5) {
								ptrScriptVariable.sniperReloadLevel ++;
							}
						}else if (tempValue == 3) {
							if (ptrScriptVariable.sniperClipSizeLevel >= 6) {
								ptrScriptVariable.sniperReloadLevel ++;
							}
						}else if (tempValue == 4) {
							if (ptrScriptVariable.sniperClipSizeLevel >= 8) {
								ptrScriptVariable.sniperReloadLevel ++;
							}
						}
					}
				}
			}
			
			if (isFlameThrower) {
				if (!ptrScriptAIplayer.ptrScriptVariable.flameThrowerPurchased) {
					ptrScriptAIplayer.ptrScriptVariable.flameThrowerPurchased = true;
					ptrScriptAIplayer.currentWeapon = ptrScriptAIplayer.weaponFlameThrower;
					ptrScriptAIplayer.selectedWeapon = ptrScriptAIplayer.weaponFlameThrower;
					// The first flamethrower pickup sets fuel to 3000 with a ceiling of 6000.
					// Repeats add 3000 plus 3000 per difficulty step past 20, capped at 6000, and
					// raise the damage level.
					ptrScriptAIplayer.clipSizeFlameThrower = 3000;
					ptrScriptAIplayer.clipSizeFlameThrowerMax = 6000;
				}else{
					ptrScriptAIplayer.clipSizeFlameThrower += 3000;
					if (ptrScriptVariable.survivalLevelDifficulty >= 20) {
						ptrScriptAIplayer.clipSizeFlameThrower += (int)(ptrScriptVariable.survivalLevelDifficulty-20)*3000;
					}
					ptrScriptAIplayer.clipSizeFlameThrower = Mathf.Min(ptrScriptAIplayer.clipSizeFlameThrower,6000);
					ptrScriptAIplayer.ptrScriptVariable.flameThrowerDamageLevel ++;
					ptrScriptVariable.GUIweaponLevelTextState = 10;
					tempValue = ptrScriptVariable.flameThrowerDamageLevel+1;
					ptrScriptVariable.GUIweaponLevelText = ptrScriptVariable.strTxtYourFlameThrower + " " + tempValue;
				}
			}
			
			//Start using weapon stored in the collectible
			ptrScriptAIplayer.currentWeapon = ptrScriptAIplayer.selectedWeapon;
			// Clearing the type flags ends this object's weapon role, so checkDestruction skips it
			// from here on.
			isMachineGun = false;
			isShotgun = false;
			isSniperRifle = false;
			isFlameThrower = false;
		}
		
		removeMe();
	}
	
	/// <summary>
	/// The pickup sound prefab is spawned at the world origin rather than at the pickup.
	/// </summary>
	void removeMe () {
		Instantiate(ptrScriptVariable.sndEffectCratePickup,Vector3.zero,Quaternion.identity);
		//Make it go away
		Destroy(gameObject);
	}
}
