// This script controls a non-player character using basic AI
using UnityEngine;

/// <summary>
/// One component drives every character: the player, friendly soldiers, civilians and enemies. The
/// flags isFriendly, isCivillian, thisIsPlayer, largePar, smallPar and pathObjTotal choose the
/// behaviour. Each Update runs early calculations, then input (keys and mouse for the player,
/// FindAIInput for the rest), then physics movement, animation and late calculations. Instances
/// share state two ways. One is the VariableScript linked in Awake, which holds counters, prefabs
/// and textures. The other is the player's own instance, whose nearestEnemy and nearestFriendly
/// arrays the other characters fill and read to pick targets.
/// </summary>
public class AIScript : MonoBehaviour {
	// animation properties
	public Vector2 spriteSheetOffset;
	/// <summary>
	/// Frames advanced per second by ProcessAnimation. FindAIInput rewrites it to 11 for friendlies
	/// every frame and raises it with their distance from the player.
	/// </summary>
	public float animationFrameRate = 15;
	/// <summary>
	/// The walk, stand and melee frame ranges below are inclusive and count sprite sheet frames
	/// from 1.
	/// </summary>
	public float walkAnimationMin = 1;
	public float walkAnimationMax = 10;
	public float standAnimationMin = 11;
	public float standAnimationMax = 22;
	public float meleeAnimationMin = 23;
	public float meleeAnimationMax = 30;
	/// <summary>
	/// Current sprite frame; ProcessAnimation snaps it to the start of the active range whenever it
	/// falls outside that range.
	/// </summary>
	public float frameNumber = 1;
	/// <summary>
	/// currentFrame holds one of these three state codes, not a frame number: stand is 0 by
	/// default, walk 1 and melee 2. ProcessAnimation maps each code to its frame range.
	/// </summary>
	float frameStand;
	float frameWalk = 1; // this will get assigned the value based on the above properties for walking
	float frameMelee = 2; // this will get assigned the value based on the above properties for melee
	/// <summary>
	/// Columns across and rows down the sprite sheet, used to turn frameNumber into a texture
	/// offset.
	/// </summary>
	public float spriteSheetTotalRow = 5;
	public float spriteSheetTotalHigh = 6;
	float currentFrame = 1;
	/// <summary>
	/// Zero-based column and row of the current frame on the sheet.
	/// </summary>
	Vector2 spriteSheetCount;
	/// <summary>
	/// Set by FindAIInput when the target is within distanceToMelee. While it is set, FindAnimation
	/// forces the melee state and the character is given no movement.
	/// </summary>
	public bool meleeAttackState;
	/// <summary>
	/// Base unit for most AI ranges: melee below it, melee damage within twice it, and friendlies
	/// backing away below four times it and holding between four and five times it.
	/// </summary>
	public float distanceToMelee = 0.8f;
	/// <summary>
	/// Once the character wakes, this is set to 0 and nothing here arms it again; ProcessMovement
	/// applies no force while it is above 0.
	/// </summary>
	public float seekPlayerOnProximity; // if this is populated it'll wait at it's current spot until the player gets within this distance and then it will kick in with the default settings
    /// <summary>
    /// When non-zero, a friendly with no enemy only follows the player while
    /// VariableScript.currentRoomID equals this value. It also turns off the faster run toward a
    /// door.
    /// </summary>
    public float followPlayerInRoom;
	
	// Grunt sounds
	public GameObject objSoundGrunt;
	/// <summary>
	/// Grunt loop whose volume HandleLateCalculations sets from the distance to the player.
	/// </summary>
	AudioSource sndGrunt;
	float animationTime;
	public bool movingWithMouse;
	
	/// <summary>
	/// Filled to healthMax in Awake; Update calls AIDeath as soon as it is at or below 0.
	/// </summary>
	public float health;
	public bool smallPar; // determines which particle to use on death
	/// <summary>
	/// largePar also changes the death and melee sounds, the score, the radar dot, the melee hit
	/// timing and the dead end health cap, and it turns off the random strafe angle.
	/// </summary>
	public bool largePar;
	public float healthMax = 10;
	public float damageMelee = 2;
	
	/// <summary>
	/// Set in Start for the object tagged Player.
	/// </summary>
	public bool thisIsPlayer;
	public bool isFriendly;
	public bool isCivillian;
	/// <summary>
	/// Picks the friendly's weapon in HandleAIBullets: 0 is the machine gun, 1 the shotgun and 2
	/// the sniper.
	/// </summary>
	public float isFriendlyShotID;
	public bool friendlyShootBullets = true; // determines if the ai friendly is able to compute when to shoot bullets or not, this will be false for weapon test dummies and other enemies that you don't want to attack or damage you
	/// <summary>
	/// Set when a friendly has stopped near the player; cleared once it is more than three times
	/// distanceToMelee away.
	/// </summary>
	public bool isFriendlyMovingState;
	public float followAngle;
	public bool noPenetration;

	// movement properties
	public float rayLengthFromOrigin = 0.2f;
	/// <summary>
	/// Direction the character faces this frame. HandleEarlyCalculations resets it to zero, and it
	/// is applied through Quaternion.LookRotation only when non-zero.
	/// </summary>
	Vector3 rotationVector;
	/// <summary>
	/// Facing kept across frames, so a stopped friendly can keep looking the same way.
	/// </summary>
	Vector3 storeRotationVector;
	/// <summary>
	/// Flat vector from the player to the ground point under the mouse; its length sets the
	/// mortar's flight time.
	/// </summary>
	public Vector3 mouseVector;
	/// <summary>
	/// Either 1 or -1. It picks which side an enemy slides along an obstacle, and touching
	/// characters copy it from each other in CheckCollision.
	/// </summary>
	float randomStrafeDirection = 1;
    /// <summary>
    /// moveSpeed after Start's scaling; moveSpeed is reset to this every frame before any sprint or
    /// AI multiplier applies.
    /// </summary>
    float moveSpeedMax = 10;
	public float moveSpeed = 10;
	public float moveSpeedIncrease = 1.5f;
	/// <summary>
	/// When set, ProcessMovement replaces the facing with rotationVectorOverride, so a firing
	/// friendly keeps aiming at its target while moving elsewhere.
	/// </summary>
	bool rotationVectorOverrideState;
	Vector3 rotationVectorOverride;
	/// <summary>
	/// Wanted movement direction; moveVelocity eases toward it with a Lerp each frame.
	/// </summary>
	public Vector3 moveVelocityTo;
	Vector3 moveVelocity;
	/// <summary>
	/// Direction of the drive force this frame: moveVelocity, or a sideways slide when the obstacle
	/// ray hits something.
	/// </summary>
	Vector3 applyStrafeVector;
	public GameObject objVariable;
	public VariableScript ptrScriptVariable;
	/// <summary>
	/// Loop counters kept as fields, so they keep their last value after a loop, and later code
	/// that reads them sees that value.
	/// </summary>
	int i;
	int j;
	/// <summary>
	/// Shared scratch value. Many methods write it and some read it later, so its value depends on
	/// what ran last.
	/// </summary>
	float tempValue;
	
	float colorValueAmbientTo;
	float tempValue2;
	float tempValue3;
	public float flameThrowerTempValue;
	
	float traceZlayer = 0.1f; // this is the layer where the rayCast will find targets and obstructions
	Vector3 movingVelocity;
	Vector3 tempVector;
	Vector3 tempVector2;
	Vector3 createPosition;
	public float distanceToTarget;
	/// <summary>
	/// Seconds until this character may deal melee damage again; each hit sets it to 1.
	/// </summary>
	float meleeDamageDelayTime;
	Ray tempRay;
	RaycastHit tempRayHit;
	bool scannedPlayer;
	/// <summary>
	/// Set when this character took another's strafe direction on contact; cleared when the
	/// obstacle ray hits nothing.
	/// </summary>
	bool dontChangeDirectionState;
	
	/// <summary>
	/// Random flat heading chosen in Start, used by a friendly that has no target and is outside
	/// its room.
	/// </summary>
	Vector3 randomRotationVector;
	float timeOffScreen;
	GameObject playerObject;
	/// <summary>
	/// What the AI moves toward and fights; FindAIInput chooses it again on every call.
	/// </summary>
	public GameObject targetObject;
	public GameObject objTargetPermanent;

	// pathing nodes
	public float pathObjTotal;
	/// <summary>
	/// Waypoints a path walker (pathObjTotal above 0) visits in order and loops over; pathObjTotal
	/// must not exceed the array length.
	/// </summary>
	public GameObject[] pathObjects = new GameObject[0];
	/// <summary>
	/// Index into pathObjects of the waypoint being walked to.
	/// </summary>
	private int currentPathNode;
	
	/// <summary>
	/// Progress from 0 to 1 of the camera blend after entering or leaving a forklift; HandleCamera
	/// adds Time.deltaTime until it reaches 1.
	/// </summary>
	public float cameraTransitionAmount = 1;
	
	/// <summary>
	/// On the player's instance these hold the enemies and friendlies near the player, filled by
	/// other characters' HandleLateCalculations. Only slots 0 to 9 are used, and slot 0 of
	/// nearestFriendly always holds the player.
	/// </summary>
	public GameObject[] nearestEnemy = new GameObject[11];
	public GameObject[] nearestFriendly = new GameObject[11];
	/// <summary>
	/// Room an enemy was in at Awake. Such an enemy drops the player as a target once the player's
	/// current room differs.
	/// </summary>
	GameObject currentAIroomObj;
	AIScript ptrScriptAI;
	AIScript ptrScriptAI2;
	/// <summary>
	/// The player's AIScript, set in Awake on every non-player instance; it stays null on the
	/// player itself.
	/// </summary>
	AIScript ptrScriptAIplayer;
	AlienGunkScript ptrScriptAlienGunk;
	BulletScript ptrScriptBullet;
		
	public GameObject cameraObject;
	Vector3 cameraTransitionLook;
	/// <summary>
	/// Camera position when a forklift change started, which is where HandleCamera's blend begins.
	/// </summary>
	public Vector3 cameraTransitionFrom;
	
	/// <summary>
	/// Seconds until the next shot of a weapon timed by shotDelay; it counts down only on calls to
	/// the firing code.
	/// </summary>
	public float shotDelay;
	/// <summary>
	/// Pause checked in HandleInput before the trigger is read again; it counts down every frame.
	/// </summary>
	public float shotDelay2;
	/// <summary>
	/// Rounds left in the current semi-auto burst.
	/// </summary>
	public float shotDelayBurst;
	
	/// <summary>
	/// FindPlayerWeaponStats overwrites the short burst, rifle, sniper and shotgun times; the flame
	/// thrower keeps 2.8 s.
	/// </summary>
	float reloadTime = 1;
	float reloadTimeShortBurst = 1;
	float reloadTimeRifle = 0.8f;
	float reloadTimeShotgun = 0.35f;
	float reloadTimeSniper = 1.2f;
	float reloadTimeFlameThrower = 2.8f;
	/// <summary>
	/// Seconds left of the reload in progress, or 0 when none is running.
	/// </summary>
	public float reloadDelay;
	/// <summary>
	/// Reload time of the selected weapon, copied in HandleInput.
	/// </summary>
	public float reloadDelayMax;
	
	public GameObject objFriendly1;
	public GameObject objFriendly2;
	public GameObject objParDust;
	
	/// <summary>
	/// Working copies of the selected weapon's clip, clip capacity and reserve. HandleInput fills
	/// them from that weapon's own fields and writes them back every frame.
	/// </summary>
	public int clipSize = 50;
	public int clipSizeMax = 50;
	public int clipRemaining = 360;
	
	/// <summary>
	/// For each weapon: rounds in the clip, clip capacity, reserve and reserve cap.
	/// </summary>
	public int clipSizeShortBurst = 40;
	int clipSizeShortBurstMax = 40;
	public int clipSizeShortBurstRemaining = 500;
	public int clipSizeShortBurstRemainingMax = 500;
	
	public int clipSizeRifle = 30;
	public int clipSizeRifleMax = 30;
	public int clipSizeRifleRemaining = 600;
	public int clipSizeRifleRemainingMax = 600;
	
	public int clipSizeShotgun = 10;
	public int clipSizeShotgunMax = 10;
	public int clipSizeShotgunRemaining = 128;
	public int clipSizeShotgunRemainingMax = 128;
	
	public int clipSizeSniper = 15;
	public int clipSizeSniperMax = 15;
	public int clipSizeSniperRemaining = 100;
	public int clipSizeSniperRemainingMax = 100;
	
	public int clipSizeFlameThrower = 500;
	public int clipSizeFlameThrowerMax = 500;
	public int clipSizeFlameThrowerRemaining = 2500;
	public int clipSizeFlameThrowerRemainingMax = 2500;
	
	/// <summary>
	/// Secondary weapon charges; each use takes one.
	/// </summary>
	public int mineMortarRemaining = 4;
	public int mineGrenadeRemaining = 4;
	public int mineRemoteRemaining = 2;
	
	/// <summary>
	/// Spread angles in degrees. A shot turns by a random amount of up to half the value either
	/// side.
	/// </summary>
	float clipAccuracyShortBurstStill = 5;
	float clipAccuracyShortBurstMoving = 5;
	float clipAccuracyRifleStill = 4;
	float clipAccuracyRifleMoving = 4;
	float clipAccuracyShotgunStill = 40;
	float clipAccuracyShotgunMoving = 40;
	float clipAccuracyFlameThrowerStill = 30;
	float clipAccuracyFlameThrowerMoving = 30;
    /// <summary>
    /// Bullets of the latest volley by index, used to turn off collisions between them.
    /// </summary>
    GameObject[] bulletObjects = new GameObject[150];
	float randomBulletSpeed;
	int clipDifference;
	float clipAccuracyStill;
	float clipAccuracyMoving;
	/// <summary>
	/// The sniper's spread fields are never assigned here, so they stay 0 and sniper shots fly
	/// straight.
	/// </summary>
	float clipAccuracySniperStill;
	float clipAccuracySniperMoving;
		
	/// <summary>
	/// Weapon IDs compared with selectedWeapon. weaponShortBurst defaults to 0, as does
	/// selectedWeapon, so play starts on the semi-auto.
	/// </summary>
	public float weaponRifle = 1;
	public float weaponShotgun = 2;
	public float weaponFlameThrower = 3;
	public float weaponSniper = 4;
	/// <summary>
	/// Secondary weapon IDs; mineMortar defaults to 0, as does selectedMine.
	/// </summary>
	public float mineGrenade = 1;
	public float mineRemote = 2;
		
	/// <summary>
	/// True when no movement key is held; the still spread is then used and sprinting is off.
	/// </summary>
	bool accurateState;
	/// <summary>
	/// Friendlies read this from the player's instance. While it is set they run at 1.8 times speed
	/// and stop closer to the player.
	/// </summary>
	public bool doorState;
	/// <summary>
	/// Prefab that the next CreateBullet call spawns.
	/// </summary>
	GameObject playerBulletToSpawn;
	
	/// <summary>
	/// Flame thrower effects: slots 2 and 5 are whole objects switched on and off, and the others
	/// are particle emitters.
	/// </summary>
	public GameObject[] objPlayerFlameThrowerFX = new GameObject[6];
	
	/// <summary>
	/// Base for the money an enemy leaves when it dies, set from healthMax in Start.
	/// </summary>
	float moneyGiveaway;
	
	public float selectedWeapon;
	public float currentWeapon;
	public float selectedMine;
	
	/// <summary>
	/// Light shown for 0.05 s after each bullet.
	/// </summary>
	public GameObject muzzleFlashLight;
	float muzzleFlashTimeOn;
	public float weaponShortBurst;
	public float mineMortar;
	
	// forklift properties
	Vector3 currentMovingVelocity;
	/// <summary>
	/// Forklift being driven; while it is set, the player drives it instead of walking.
	/// </summary>
	public GameObject objForkLift;
	/// <summary>
	/// Forklift within reach that the F key boards.
	/// </summary>
	public GameObject objForkLiftRadius;
	
	// spawning and modifying objects
	GameObject objBullet; // this is a temp bullet that stores a bullet so it can be used and changed before creation
	/// <summary>
	/// Bullets spawn this far from the shooter's centre.
	/// </summary>
	float bulletCreateDistance = 0.6f;
	
	/// <summary>
	/// Rotation at the start of the frame, restored by HandleMovement for a stopped friendly.
	/// </summary>
	Quaternion storeRotation;
	/// <summary>
	/// Camera height at Start; HandleCamera keeps the camera at this height.
	/// </summary>
	float storeCameraYpos;
	float storeOrthographicSize;
	float cameraYpos;
	float cameraYposTransition;
	/// <summary>
	/// Counts Update calls, not seconds: health is held at healthMax for the first four calls that
	/// reach it.
	/// </summary>
	float invincibleTime = 4;
	/// <summary>
	/// Sprint reserve from 0 to 1. staminaState is set when it empties and cleared only when it is
	/// full again.
	/// </summary>
	float stamina = 1;
	bool staminaState;
	/// <summary>
	/// Makes a civilian's rescue count only once.
	/// </summary>
	bool levelUpCratesState;
	/// <summary>
	/// Becomes 1 after the melee sound plays, so the sound plays once per stretch of melee.
	/// </summary>
	float playMeleeSoundState;
	/// <summary>
	/// Degrees added to an enemy's heading in open ground, so enemies approach at different angles.
	/// </summary>
	float randomAngleStrafe;
	GameObject objTemp;
	float playerFootStepState;
	float playerHeartBeatState;
	
    /// <summary>
    /// Links every character to the VariableScript through the player, which Unity does before any
    /// Start runs, and raises the first counters.
    /// </summary>
    void Awake () {
		// generate the random path angle offset
		randomAngleStrafe = Random.value * 70 - 35;
		// Random.value from 0 to 1 gives an angle from -35 to 35 degrees; largePar characters and
		// path walkers go straight.
		if (largePar || pathObjTotal > 0) {
			randomAngleStrafe = 0;
		}
		// find if the player is this or the nage object, then link the variables
        playerObject = GameObject.FindWithTag("Player");
        // Only non-player instances copy objVariable from the player, so the player object must
        // already have objVariable set on itself before it is read below.
        if (playerObject != gameObject) {
		    // Both fields point at the player's component here.
		    ptrScriptAI = (AIScript)playerObject.GetComponent(typeof(AIScript));
		    ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
		    objVariable = ptrScriptAI.objVariable;
		}
	    // objVariable must be set by this point on every instance, the player included, or this
	    // lookup throws.
	    ptrScriptVariable = (VariableScript)objVariable.GetComponent(typeof(VariableScript));
        
		// grunt sound
		if (objSoundGrunt != null) {
			sndGrunt = (AudioSource)objSoundGrunt.GetComponent(typeof(AudioSource));
		}
	    // Counted here and subtracted again in AIDeath.
	    if (isCivillian == true) {
		    ptrScriptVariable.civilliansInPlay++;
		}
	    if (isFriendly == false) {
            // store current ai container so they don't target enemies that are not in the same container
		    currentAIroomObj = ptrScriptVariable.objCurrentRoom;
		}
        health = healthMax; // this prevents the characters from self destructing in the first frame
    }
    
    /// <summary>
    /// Draws overlays for each character on every GUI pass: a friendly's health bar, the player's
    /// stamina bar, radar dots and enemy health bars. WorldToScreenPoint measures y upward, so each
    /// position is flipped with Screen.height - y for GUI coordinates.
    /// </summary>
    void OnGUI () {
		// this is here to prevent players from interacting with the pause menu
		if (Time.timeScale <= 0) {
			return;
		}
		float radarX, radarY;
	
		// health bar
		if (isFriendly == true && thisIsPlayer == false && playerObject != null) {
			// Drawn only within 12 units of the player.
			if (Vector3.Distance (playerObject.transform.position, transform.position) < 12) {
	            tempVector = cameraObject.camera.WorldToScreenPoint (transform.position);
                // The width shrinks with health: at 5 of 10 health the bar is 32 pixels wide,
                // left-aligned above the character.
                GUI.DrawTexture(new Rect(tempVector.x - 32, Screen.height - tempVector.y - 32 - 32, 64* health / healthMax, 64), ptrScriptVariable.texHealthBar);
            }
		}

		// stamina meter
		if (playerObject != null && thisIsPlayer == true && stamina < 1) {
            // Stamina bar, 64 pixels wide when full, drawn just below where the health bar would
            // sit.
            tempVector = cameraObject.camera.WorldToScreenPoint (transform.position);
            GUI.DrawTexture(new Rect(tempVector.x - 32, Screen.height - tempVector.y - 32 - 16, 64* stamina / 1, 32), ptrScriptVariable.texStaminaBar);
		}
			
        // enemy and friendly radar dots
        if (playerObject != null && ptrScriptAIplayer != null) {
			if (isFriendly == true) {
		        tempValue = ptrScriptAIplayer.ptrScriptVariable.radarDotWidth;
		        // The offset from the player is clamped to radarDotWidth each way and scaled so
		        // that limit maps to 42 pixels around the point (62, Screen.height - 64). z is
		        // negated because GUI y grows downward. Example: radarDotWidth 20 and a friendly
		        // 10 units east give radarX 21 and a dot at x = 62 + 21 - 4 = 79. Characters
		        // beyond the limit sit on the edge.
		        radarX = Mathf.Clamp (transform.position.x - playerObject.transform.position.x, -tempValue, tempValue);
		        radarY = Mathf.Clamp (transform.position.z - playerObject.transform.position.z, -tempValue, tempValue) * -1;
		        radarX *= (42 / tempValue);
		        radarY *= (42 / tempValue);
		        if (isFriendly == true) {
                    GUI.DrawTexture(new Rect(62 + radarX - 4, Screen.height - 64 + radarY - 4, 8, 8), ptrScriptAIplayer.ptrScriptVariable.texRadarGreen);
		        }
            } else {
		        // Among enemies, only path walkers and largePar ones get a radar dot and a health
		        // bar.
		        if (pathObjTotal > 0 || largePar == true) {
			        tempValue = ptrScriptAIplayer.ptrScriptVariable.radarDotWidth;
			        radarX = Mathf.Clamp (transform.position.x - playerObject.transform.position.x, -tempValue, tempValue);
			        radarY = Mathf.Clamp (transform.position.z - playerObject.transform.position.z, -tempValue, tempValue) * -1;
			        radarX *= (42 / tempValue);
			        radarY *= (42 / tempValue);
		            GUI.DrawTexture(new Rect(62 + radarX - 12, Screen.height - 64 + radarY - 18, 24, 24), ptrScriptAIplayer.ptrScriptVariable.texRadarRed);

		            // enemy and friendly health bars
			        if (Vector3.Distance (playerObject.transform.position, transform.position) < 12) {
			            tempVector = cameraObject.camera.WorldToScreenPoint (transform.position);
			            // A path walker's bar sits 8 pixels higher.
			            if (pathObjTotal > 0) {
                            GUI.DrawTexture(new Rect(tempVector.x - 32, Screen.height - tempVector.y - 40 - 16, 64* health / healthMax, 38), ptrScriptVariable.texHealthBarRed);
                        } else {
                            GUI.DrawTexture(new Rect(tempVector.x - 32, Screen.height - tempVector.y - 32 - 16, 64* health / healthMax, 38), ptrScriptVariable.texHealthBarRed);
                        }
                    }
                }
            }
		}
	} 
		
    /// <summary>
    /// Scales speed, health and reward to the difficulty, registers the character in the
    /// VariableScript counters, finds the camera and loads the weapon stats. It runs after every
    /// Awake, so ptrScriptVariable and playerObject are already set.
    /// </summary>
    void Start () {
        // Random flat heading kept for a friendly that has nowhere to go.
        randomRotationVector = Quaternion.AngleAxis(Random.value * 360, Vector3.up) * transform.forward;
        if (isFriendly == false) {
			// base enemy strength to increase the farther into tyhe experience you reach
			tempValue2 = ptrScriptVariable.survivalLevelDifficulty;
			// Exterminate mode fixes the difficulty used for speed at 7.
			if (ptrScriptVariable.gameMode == ptrScriptVariable.isMissionExterminateMode) { // this keeps enemy speed constantly high once the extermination march has started
				tempValue2 = 7;
			}
			tempValue = Mathf.Min (tempValue2, 15) / 15;
			// The speed factor runs from 0.75 at difficulty 0 to moveSpeedIncrease at difficulty
			// 15 and above. Example: moveSpeedIncrease 1.5 and difficulty 7 give t = 0.467 and a
			// factor of 0.75 + 0.467 × 0.75 ≈ 1.10.
			moveSpeed *= 0.75f + tempValue * (moveSpeedIncrease - 1 + 0.25f);
			tempValue2 = ptrScriptVariable.survivalLevelDifficulty;
		} else {
			if (thisIsPlayer == false) {
				ptrScriptVariable.survivorsRemaining++;
			}
        }
        moveSpeed *= 1.15f; // speeding up all the enemies a little in general
        // Gives each character its own speed between 0.85 and 1.15 times.
        moveSpeed *= 0.85f + (Random.value * 0.3f);
		// Kept so HandleInput and FindAIInput can reset moveSpeed to it every frame.
		moveSpeedMax = moveSpeed;
		
		// Taken before the health scaling below, so the money bonus starts from the unscaled
		// health.
		moneyGiveaway = healthMax;
		
		// health scaling
		tempValue = ptrScriptVariable.survivalLevelDifficulty * 1.5f; // this is the amount of experience the player has, not the power level
		
		// In dead end mode the scaled experience stops at 33, or at 38 for largePar characters.
		if (ptrScriptVariable.isSurvivalDeadEndMode == true) {
			if (largePar == true) {
				tempValue = Mathf.Min (tempValue, 38); // the boss gets a higher cap so its health is higher
			} else {
				tempValue = Mathf.Min (tempValue, 33);
			}
		}
		if (ptrScriptVariable.survivalLevelDifficulty >= 14) {
			// Health grows with the square of how far 1.5 × difficulty goes past 13. Example:
			// difficulty 14 gives 21, and (21 - 13)² × 0.02 = 1.28, so healthMax 10 becomes 22.8
			// and moneyGiveaway becomes 10 + 12.8 × 0.25 = 13.2. Awake filled health with the old
			// value; Update refills it to the new healthMax during the invincible frames.
			moneyGiveaway = healthMax + (healthMax * (tempValue - 13) * (tempValue - 13) * 0.02f) * 0.25f;
			healthMax += healthMax * (tempValue - 13) * (tempValue - 13) * 0.02f;
		}
		
        cameraObject = GameObject.FindWithTag("MainCamera");
        // The camera's size and height are recorded here; HandleCamera holds the camera at this
        // height.
        storeOrthographicSize = cameraObject.camera.orthographicSize;
        storeCameraYpos = cameraObject.transform.position.y;
        cameraYpos = storeCameraYpos;
			
        // find if this instance is the player		
        if (playerObject == gameObject) {
            thisIsPlayer = true;
        } 

        // About half the characters slide right around obstacles and half slide left.
        if (Random.value > 0.5f) {
            randomStrafeDirection = -1;
        }
		
		if (isFriendly == false) {
			ptrScriptVariable.enemyCount++;
			// Path walkers also count in enemyHatcherCount, which AIDeath reduces again.
			if (pathObjTotal > 0) {
				// double the enemy count to account for the hatcher giving off 2
				ptrScriptVariable.enemyHatcherCount++;
			}
		}
		
		// get the player upgrade levels for weapons
		FindPlayerWeaponStats ();
		
		// reset clips in survival mode
		clipSizeShortBurst = clipSizeShortBurstMax;
		// Every weapon starts with a full clip at the capacity just computed.
		clipSizeRifle = clipSizeRifleMax;
		clipSizeShotgun = clipSizeShotgunMax;
		clipSizeSniper = clipSizeSniperMax;
		clipSizeFlameThrower = clipSizeFlameThrowerMax;
		
		if (ptrScriptVariable.isSurvivalMode == true) {
			// modify max and remaining ammo based on upgrade levels
			clipSizeRifleMax = clipSizeRifle;
			// Survival mode raises the reserve caps and gives the flame thrower a reserve of
			// 200000.
			clipSizeRifleRemainingMax = 6000;
			
			clipSizeShotgunRemainingMax = 1280;
			
			clipSizeSniperRemainingMax = 1000;
			
			clipSizeFlameThrowerRemaining = 200000;
			clipSizeFlameThrowerRemainingMax = 200000;
		}
		
		// find if the player is a friendly instance
		if (isFriendly == true && thisIsPlayer == false) {
			// friendliesAlive counts every friendly except the player; AIDeath subtracts it again.
			ptrScriptVariable.friendliesAlive++;
		}
    }
    
    /// <summary>
    /// Runs one frame of the character, and the order matters. Early calculations clear the facing
    /// before input picks a new one, and input sets the velocity that movement applies. Animation
    /// reads the melee flag that input set, and late calculations deal melee damage from the frame
    /// that animation reached. With no player in the scene, a character only animates.
    /// </summary>
    void Update () {
		// pause the game when the pause menu is opened
		if (ptrScriptVariable != null && ptrScriptVariable.gameFreezeState == true) {
			return;
		}
		
		if (playerObject != null) {
			// turn on invicibility for the player
			if (invincibleTime > 0) {
				// Health is refilled every frame while invincibleTime lasts.
				invincibleTime--;
				health = healthMax;
			}
			HandleEarlyCalculations();
			// Without a Rigidbody the rest of the frame, animation included, is skipped.
			if (rigidbody == null) {
				return;
			}
			// Death is checked after the early calculations and before input, so a dead character
			// neither moves nor fires.
			if (health <= 0) {
				AIDeath ();
				return;
			}
				
			// Saved before input turns the character.
			storeRotation = transform.rotation;
			// The player drives while in a forklift; every other character walks.
			if (objForkLift != null && thisIsPlayer == true) {
				HandleInput();
				HandleForkliftMovement();
			} else {
				HandleInput();
				HandleMovement ();
			}
		}
        HandleAnimation ();
        HandleLateCalculations ();
        transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0); // prevent the character from leaning over
		if (objForkLift == null) {
			// y is pinned to 0 except while in a forklift.
			transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
		}
	}
	
	/// <summary>
	/// Resets per-frame state. For the player it also switches the flame effects off and handles
	/// the F key for the forklift. HandleInput switches the flame effects back on for frames that
	/// fire, so they show only while firing.
	/// </summary>
	void HandleEarlyCalculations () {
		rotationVector = Vector3.zero; // make the characters stop slVectoring
		if (thisIsPlayer == true) {
			// Keeps slot 0 of the player's friendly list pointing at the player.
			nearestFriendly[0] = playerObject;
			
			if (objPlayerFlameThrowerFX[0] != null) {
				objPlayerFlameThrowerFX[0].particleEmitter.emit = false;
			}
			if (objPlayerFlameThrowerFX[1] != null) {
				objPlayerFlameThrowerFX[1].particleEmitter.emit = false;
			}
			if (objPlayerFlameThrowerFX[2] != null) {
				objPlayerFlameThrowerFX[2].SetActiveRecursively (false);
			}
			if (objPlayerFlameThrowerFX[3] != null) {
				objPlayerFlameThrowerFX[3].particleEmitter.emit = false;
			}
			if (objPlayerFlameThrowerFX[4] != null) {
				objPlayerFlameThrowerFX[4].particleEmitter.emit = false;
			}
			if (objPlayerFlameThrowerFX[5] != null) {
				objPlayerFlameThrowerFX[5].SetActiveRecursively (false);
			}
			
			// get the forklift
			if (objForkLift != null) {
				// Getting out puts the player 1.5 units to the forklift's right and restarts the
				// camera blend from the camera's current position.
				if (Input.GetKeyDown("f")) {
					transform.position += objForkLift.transform.right * 1.5f;
					objForkLift = null;
					cameraTransitionAmount = 0;
					cameraTransitionFrom = cameraObject.transform.position;
				}
			} else {
				// When a forklift is in reach, F boards it and restarts the camera blend.
				if (objForkLiftRadius != null) {
					if (Input.GetKeyDown("f")) {
						objForkLift = objForkLiftRadius;
						cameraTransitionAmount = 0;
						cameraTransitionFrom = cameraObject.transform.position;
					}
				}
			}
		}
	}

	/// <summary>
	/// Works out clip capacities and reload times from the upgrade levels in VariableScript. Start
	/// calls it once and HandleInput calls it every player frame, so level changes apply at once.
	/// </summary>
	void FindPlayerWeaponStats () {
		// semi auto, as the shop sells it: 32 rounds plus 8 a clip level, 1.2 s less 0.2 s a reload level
		reloadTimeShortBurst = 1.2f - 0.2f * ptrScriptVariable.semiAutoRifleReloadLevel;
		// The int cast truncates. Level 2 gives 48 rounds and a 0.8 s reload.
		clipSizeShortBurstMax = (int)(32 + 8 * ptrScriptVariable.semiAutoRifleClipSizeLevel);
		
		// The award replaces both values whatever the levels.
		if (ptrScriptVariable.awardAdvancedSemiAuto == true) {
			reloadTimeShortBurst = 0.6f;
			clipSizeShortBurstMax = 99;
		}
		
		// Rifle: 24 rounds plus 12 per level, capped at 99, so level 3 gives 60 and level 7 gives
		// 108, cut to 99. The reload is 1 s less 0.2 s per level.
		clipSizeRifleMax = (int)(24 + 6 * ptrScriptVariable.machineGunClipSizeLevel * 2);
		clipSizeRifleMax = Mathf.Min (clipSizeRifleMax, 99);
		reloadTimeRifle = 1 - 0.2f * ptrScriptVariable.machineGunReloadLevel;
		
		// sniper
		clipSizeSniperMax = (int)(10 + 1 * ptrScriptVariable.sniperClipSizeLevel * 2);
		// Sniper: 10 rounds plus 2 per level, capped at 99, with a reload of 1.4 s less 0.2 s per
		// level.
		clipSizeSniperMax = Mathf.Min (clipSizeSniperMax, 99);
		reloadTimeSniper = 1.4f - 0.2f * ptrScriptVariable.sniperReloadLevel;

		// shotgun
		clipSizeShotgunMax = (int)(6 + 1 * ptrScriptVariable.shotGunClipSizeLevel * 2);
		// Shotgun: 6 shells plus 2 per level, capped at 99.
		clipSizeShotgunMax = Mathf.Min (clipSizeShotgunMax, 99);
		// Levels 0 to 3 replace this formula with the table below: 0.4, 0.3, 0.25 and 0.2 s. Other
		// levels keep 0.4 s less 0.1 s per level.
		reloadTimeShotgun = 0.4f - 0.1f * ptrScriptVariable.shotGunReloadLevel;
		if (ptrScriptVariable.shotGunReloadLevel == 0) {
			reloadTimeShotgun = 0.4f;
		}
		if (ptrScriptVariable.shotGunReloadLevel == 1) {
			reloadTimeShotgun = 0.3f;
		}
		if (ptrScriptVariable.shotGunReloadLevel == 2) {
			reloadTimeShotgun = 0.25f;
		}
		if (ptrScriptVariable.shotGunReloadLevel == 3) {
			reloadTimeShotgun = 0.2f;
		}
		
	}
    
    /// <summary>
    /// For the player this handles weapon selection, movement keys, sprint, mouse aim, firing,
    /// reloading and the secondary weapons. Other characters only update the muzzle flash timer and
    /// then run FindAIInput.
    /// </summary>
    void HandleInput () {
		// the muzzle flash stays on for a moment after each shot
		if (muzzleFlashTimeOn > 0) {
			// The flash turns off when its time runs out, for any character that fired.
			muzzleFlashTimeOn -= Time.deltaTime;
			if (muzzleFlashTimeOn <= 0 && muzzleFlashLight != null) {
				muzzleFlashLight.active = false;
			}
		}
		if (thisIsPlayer == false) {
			FindAIInput ();
			return;
		}
		// nothing is fired, reloaded or laid while the game is paused
		if (Time.timeScale == 0) {
			return;
		}
		
		// the upgrade levels can change at any time (pickups and the shop)
		FindPlayerWeaponStats ();
		
		// Q steps through the primary weapons, skipping those not purchased
		if (Input.GetKeyDown("q")) {
			// Cycles through short burst, rifle, shotgun, flame thrower and sniper, then back. The
			// loop always ends because IsWeaponPurchased returns true for the short burst.
			do {
				if (selectedWeapon == weaponShortBurst) {
					selectedWeapon = weaponRifle;
				} else if (selectedWeapon == weaponRifle) {
					selectedWeapon = weaponShotgun;
				} else if (selectedWeapon == weaponShotgun) {
					selectedWeapon = weaponFlameThrower;
				} else if (selectedWeapon == weaponFlameThrower) {
					selectedWeapon = weaponSniper;
				} else {
					selectedWeapon = weaponShortBurst;
				}
			} while (IsWeaponPurchased (selectedWeapon) == false);
		}
		// Changing weapons cancels any reload in progress and clears the shot timers.
		if (selectedWeapon != currentWeapon) {
			currentWeapon = selectedWeapon;
			reloadDelay = 0;
			shotDelay = 0;
			shotDelay2 = 0;
			shotDelayBurst = 0;
		}
		
		// the selected weapon's clip, reserve and reload time are worked on through clipSize,
		// clipSizeMax, clipRemaining and reloadDelayMax, and written back at the end
		if (selectedWeapon == weaponRifle) {
			clipSize = clipSizeRifle;
			clipSizeMax = clipSizeRifleMax;
			clipRemaining = clipSizeRifleRemaining;
			reloadDelayMax = reloadTimeRifle;
		} else if (selectedWeapon == weaponShotgun) {
			clipSize = clipSizeShotgun;
			clipSizeMax = clipSizeShotgunMax;
			clipRemaining = clipSizeShotgunRemaining;
			reloadDelayMax = reloadTimeShotgun;
		} else if (selectedWeapon == weaponFlameThrower) {
			clipSize = clipSizeFlameThrower;
			clipSizeMax = clipSizeFlameThrowerMax;
			clipRemaining = clipSizeFlameThrowerRemaining;
			reloadDelayMax = reloadTimeFlameThrower;
		} else if (selectedWeapon == weaponSniper) {
			clipSize = clipSizeSniper;
			clipSizeMax = clipSizeSniperMax;
			clipRemaining = clipSizeSniperRemaining;
			reloadDelayMax = reloadTimeSniper;
		} else {
			clipSize = clipSizeShortBurst;
			clipSizeMax = clipSizeShortBurstMax;
			clipRemaining = clipSizeShortBurstRemaining;
			reloadDelayMax = reloadTimeShortBurst;
		}
		
		// WSAD move along the world axes, as the camera looks straight down
		moveVelocity = Vector3.zero;
		// Diagonal keys add up to a vector of length √2, but ProcessMovement uses only its
		// direction.
		if (Input.GetKey("w")) {
			moveVelocity += new Vector3(0, 0, 1);
		}
		if (Input.GetKey("s")) {
			moveVelocity += new Vector3(0, 0, -1);
		}
		if (Input.GetKey("a")) {
			moveVelocity += new Vector3(-1, 0, 0);
		}
		if (Input.GetKey("d")) {
			moveVelocity += new Vector3(1, 0, 0);
		}
		accurateState = !(Input.GetKey("w") || Input.GetKey("s") || Input.GetKey("a") || Input.GetKey("d"));
		
		// sprinting lasts while there is stamina; once it runs out it has to fill up again
		moveSpeed = moveSpeedMax;
		// Sprint needs shift, a movement key and stamina that is not locked. Stamina drains at
		// 0.25 a second, so it lasts four seconds from full, and refills at 0.2 a second, so it
		// takes five seconds from empty; sprint stays locked until it is full.
		if (Input.GetKey("left shift") && accurateState == false && staminaState == false) {
			moveSpeed = moveSpeedMax * moveSpeedIncrease;
			stamina = Mathf.Max (stamina - Time.deltaTime * 0.25f, 0);
			if (stamina == 0) {
				staminaState = true;
			}
		} else {
			stamina = Mathf.Min (stamina + Time.deltaTime * 0.2f, 1);
			if (stamina == 1) {
				staminaState = false;
			}
		}
		
		// face the ground point under the mouse
		tempVector = cameraObject.camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cameraObject.transform.position.y - transform.position.y));
		// The screen point is projected at the camera's height above the character, which places
		// it on the character's own ground plane. y is then dropped so the facing stays level.
		mouseVector = new Vector3(tempVector.x - transform.position.x, 0, tempVector.z - transform.position.z);
		rotationVector = mouseVector;
		// A zero vector gives no rotation, so the facing is kept when the mouse is exactly over
		// the character.
		if (mouseVector.magnitude > 0) {
			transform.rotation = Quaternion.LookRotation(mouseVector);
		}
		
		// primary weapon
		shotDelay2 = Mathf.Max (shotDelay2 - Time.deltaTime, 0);
		// Firing needs the button held, no reload running, no forklift and the pause over;
		// HandlePlayerBullets then waits on shotDelay itself.
		if (Input.GetMouseButton(0) && reloadDelay <= 0 && objForkLift == null && shotDelay2 <= 0) {
			HandlePlayerBullets ();
			// The flame effects show only while the clip still has fuel after this shot.
			if (selectedWeapon == weaponFlameThrower && clipSize > 0) {
				for (i = 0; i < 6; i++) {
					if (objPlayerFlameThrowerFX[i] != null) {
						if (i == 2 || i == 5) {
							objPlayerFlameThrowerFX[i].SetActiveRecursively (true);
						} else {
							objPlayerFlameThrowerFX[i].particleEmitter.emit = true;
						}
					}
				}
			}
		}
		
		// reload on R or an empty clip; the short burst's reserve never runs out
		if (reloadDelay <= 0 && clipSize < clipSizeMax && (clipRemaining > 0 || selectedWeapon == weaponShortBurst)
		&& (Input.GetKeyDown("r") || clipSize == 0)) {
			// A reload starts on R or when the clip is empty. The clip must not be full, and there
			// must be reserve unless the weapon is the short burst.
			reloadDelay = reloadDelayMax;
			if (selectedWeapon == weaponShotgun) {
				Instantiate(ptrScriptVariable.sndWeaponReloadShotgun, Vector3.zero, Quaternion.identity);
			} else {
				Instantiate(ptrScriptVariable.sndWeaponReload, Vector3.zero, Quaternion.identity);
			}
		}
		if (reloadDelay > 0) {
			reloadDelay -= Time.deltaTime;
			if (reloadDelay <= 0) {
				reloadDelay = 0;
				// the shotgun loads one shell per reload time
				clipDifference = clipSizeMax - clipSize;
				// Example: a rifle clip at 5 of 30 with 10 in reserve takes min(25, 10) = 10,
				// leaving 15 in the clip and 0 in reserve. The shotgun takes one shell each time.
				if (selectedWeapon == weaponShotgun) {
					clipDifference = 1;
				}
				// The short burst's reserve is left untouched.
				if (selectedWeapon != weaponShortBurst) {
					clipDifference = Mathf.Min (clipDifference, clipRemaining);
					clipRemaining -= clipDifference;
				}
				clipSize += clipDifference;
				// The shotgun restarts the reload for the next shell until it is full or out of
				// reserve; the completion sound plays only at the end.
				if (selectedWeapon == weaponShotgun && clipSize < clipSizeMax && clipRemaining > 0) {
					reloadDelay = reloadDelayMax;
				} else {
					Instantiate(ptrScriptVariable.sndWeaponReloadComplete, Vector3.zero, Quaternion.identity);
				}
			}
		}
		
		// secondary weapon: E switches, right click or space uses it
		if (Input.GetKeyDown("e")) {
			// Cycles mortar, grenade, remote; any other value goes to the mortar.
			if (selectedMine == mineMortar) {
				selectedMine = mineGrenade;
			} else if (selectedMine == mineGrenade) {
				selectedMine = mineRemote;
			} else {
				selectedMine = mineMortar;
			}
		}
		if (Input.GetMouseButtonDown(1) || Input.GetKeyDown("space")) {
			if (selectedMine == mineMortar && mineMortarRemaining > 0) {
				mineMortarRemaining--;
				// the round flies toward the aim and comes down there, or at the end of its range
				createPosition = transform.position + (mouseVector.normalized * bulletCreateDistance);
				// The mortar round spawns 0.6 units toward the aim point.
				objBullet = (GameObject)Instantiate(ptrScriptVariable.objPlayerBulletMortar, createPosition, Quaternion.LookRotation(mouseVector));
				ptrScriptBullet = (BulletScript)objBullet.GetComponent(typeof(BulletScript));
				// Flight time is shortened so the round lands at the aim point. Example: aiming
				// 8.6 units away at speed 10 gives (8.6 - 0.6) / 10 = 0.8 s, unless timeAlive was
				// already shorter.
				ptrScriptBullet.timeAlive = Mathf.Min (ptrScriptBullet.timeAlive, (mouseVector.magnitude - bulletCreateDistance) / ptrScriptBullet.speed);
			} else if (selectedMine == mineGrenade && mineGrenadeRemaining > 0) {
				mineGrenadeRemaining--;
				// Grenades and remote explosives are placed at the player's feet.
				Instantiate(ptrScriptVariable.objGrenade, transform.position, Quaternion.identity);
			} else if (selectedMine == mineRemote && mineRemoteRemaining > 0) {
				mineRemoteRemaining--;
				Instantiate(ptrScriptVariable.objRemoteExplosive, transform.position, Quaternion.identity);
			}
		}
		
		// Writes the working values back to the weapon they were read from; selectedWeapon does
		// not change in between.
		if (selectedWeapon == weaponRifle) {
			clipSizeRifle = clipSize;
			clipSizeRifleRemaining = clipRemaining;
		} else if (selectedWeapon == weaponShotgun) {
			clipSizeShotgun = clipSize;
			clipSizeShotgunRemaining = clipRemaining;
		} else if (selectedWeapon == weaponFlameThrower) {
			clipSizeFlameThrower = clipSize;
			clipSizeFlameThrowerRemaining = clipRemaining;
		} else if (selectedWeapon == weaponSniper) {
			clipSizeSniper = clipSize;
			clipSizeSniperRemaining = clipRemaining;
		} else {
			clipSizeShortBurst = clipSize;
			clipSizeShortBurstRemaining = clipRemaining;
		}
    }
    
    /// <summary>
    /// Returns the purchase flag for the four weapons that must be bought; the short burst and any
    /// other ID count as owned.
    /// </summary>
    bool IsWeaponPurchased (float weapon) {
		if (weapon == weaponRifle) {
			return ptrScriptVariable.machineGunPurchased;
		}
		if (weapon == weaponShotgun) {
			return ptrScriptVariable.shotgunPurchased;
		}
		if (weapon == weaponFlameThrower) {
			return ptrScriptVariable.flameThrowerPurchased;
		}
		if (weapon == weaponSniper) {
			return ptrScriptVariable.sniperPurchased;
		}
		return true;
    }
    
    /// <summary>
    /// Runs instead of HandleMovement for the player in a forklift, so the player's own braking and
    /// drive force are not applied.
    /// </summary>
    void HandleForkliftMovement () {
		// Braked against its velocity like ProcessMovement, so it stops when no key is held. W and
		// S push it along its facing, A and D turn it, and the driver rides on it.
		currentMovingVelocity = objForkLift.rigidbody.GetPointVelocity(objForkLift.transform.position) * Time.deltaTime * 1000;
		// The braking force is the forklift's velocity times Time.deltaTime × 1000, applied in the
		// opposite direction in x and z only.
		objForkLift.rigidbody.AddForce(-currentMovingVelocity.x, 0, -currentMovingVelocity.z);
		tempVector = Vector3.zero;
		if (Input.GetKey("w")) {
			tempVector = objForkLift.transform.forward;
		}
		if (Input.GetKey("s")) {
			tempVector = objForkLift.transform.forward * -1;
		}
		// The drive force is moveSpeedMax × Time.deltaTime along the facing. With W and S both
		// held, S wins because it is assigned last.
		objForkLift.rigidbody.AddForce(tempVector * moveSpeedMax * Time.deltaTime);
		
		tempVector2 = objForkLift.transform.eulerAngles;
		if (Input.GetKey("a")) {
			// Turns at 90 degrees a second; pitch and roll are set to 0 below.
			tempVector2.y -= 90 * Time.deltaTime;
		}
		if (Input.GetKey("d")) {
			tempVector2.y += 90 * Time.deltaTime;
		}
		objForkLift.transform.eulerAngles = new Vector3(0, tempVector2.y, 0);
		
		// The player is placed on the forklift and its own velocity is cleared, so its physics do
		// not pull it away.
		transform.position = objForkLift.transform.position;
		transform.rotation = objForkLift.transform.rotation;
		rigidbody.velocity = Vector3.zero;
    }
    
    /// <summary>
    /// Picks targetObject, moveVelocity and the facing for non-player characters. Enemies target
    /// the closest entry in the player's nearestFriendly list; friendlies target the closest in
    /// nearestEnemy and shoot along a clear ray. The distance to the target then chooses between
    /// waiting, stopping near the player, melee, backing away and approaching. Path walkers hand
    /// over to FindPath once they have a target.
    /// </summary>
    void FindAIInput () {  
		// friendly stop at door behaviour
		if (isCivillian == true
		&& ptrScriptVariable.objCivillianSafeZone != null) {
			tempValue = Vector3.Distance (ptrScriptVariable.objCivillianSafeZone.transform.position, transform.position);

			// A civilian within 10 units of the safe zone walks to it and stops within 3 units,
			// ignoring everything else.
			if (tempValue < 10) {
				targetObject = ptrScriptVariable.objCivillianSafeZone;
			    moveVelocityTo = targetObject.transform.position - transform.position;
				if (tempValue < 3) {
					moveVelocityTo = Vector3.zero;
				}
				moveVelocity = moveVelocityTo;
				rotationVector = targetObject.transform.position - transform.position; 
		        transform.rotation = Quaternion.LookRotation(rotationVector); 
                rotationVectorOverride = rotationVector;
				return;
			}
		}
		
		// permanent target
		if (objTargetPermanent != null) {
			targetObject = objTargetPermanent;
		}
		
		// find targets
		else {
			// find the player character and mark it as a target
		    if (playerObject != null) {
		        targetObject = playerObject;
		    }
		}
		
		// Set when this friendly fires, so the facing is left on the target further down.
		bool firedAtTarget = false;
        rotationVectorOverrideState = false;
        // For enemies this search always clears the target first; with an empty list the enemy has
        // no target this frame.
        if (isFriendly == false && ptrScriptAIplayer != null) {
			targetObject = null;
            
            // Slots 0 to 9 are checked; slot 0 holds the player.
            for (i = 0; i <= 9; i++) {
				if (ptrScriptAIplayer.nearestFriendly[i] != null) {
					if (targetObject == null) {
						targetObject = ptrScriptAIplayer.nearestFriendly[i];
					} else if (Vector3.Distance (targetObject.transform.position, transform.position) > Vector3.Distance (ptrScriptAIplayer.nearestFriendly[i].transform.position, transform.position)) {
						targetObject = ptrScriptAIplayer.nearestFriendly[i];
					}
				}
            }
        }
        if (isFriendly == true && ptrScriptAIplayer != null) {
			targetObject = null;
            
            for (i = 0; i <= 9; i++) {
				if (ptrScriptAIplayer.nearestEnemy[i] != null) {
					if (targetObject == null) {
						// A later enemy replaces the current pick only if it is more than 0.8
						// units closer. With the pick at 5.0, an enemy at 4.5 is ignored and one
						// at 4.1 is taken.
						targetObject = ptrScriptAIplayer.nearestEnemy[i];
					} else if (Vector3.Distance (targetObject.transform.position, transform.position) > Vector3.Distance (ptrScriptAIplayer.nearestEnemy[i].transform.position, transform.position) + 0.8f) {
						targetObject = ptrScriptAIplayer.nearestEnemy[i];
					}
				}
            }
            if (targetObject != null) {
				// civillians keep following the player unless the enemy is close
				if (isCivillian == true) {
					distanceToTarget = Vector3.Distance (targetObject.transform.position, transform.position);
					// With distanceToMelee at 0.8, a civilian follows the player unless an enemy
					// is within 3.2 units.
					if (distanceToTarget >= distanceToMelee * 4) {
						targetObject = playerObject;
					}
				}
					
                // The line of fire is traced flat at height 0.7, starting rayLengthFromOrigin out
                // toward the target.
                tempVector = new Vector3(targetObject.transform.position.x, 0.7f, targetObject.transform.position.z) - new Vector3(transform.position.x, 0.7f, transform.position.z);
                tempRay.origin = transform.position + (tempVector.normalized * rayLengthFromOrigin);
                tempRay.origin = new Vector3(tempRay.origin.x, 0.7f, tempRay.origin.z);
                tempRay.direction = tempVector;

                rotationVectorOverride = tempVector;
                
                if (friendlyShootBullets == true) {
					
					Debug.DrawLine(tempRay.origin, tempRay.origin + tempRay.direction, Color.red);
					
					// The ray reaches exactly to the target, and only the first hit counts. Any
					// character, provided the target is within 12 units, or a bullet lets the
					// friendly fire; anything else turns it toward the player instead.
					if (Physics.Raycast(tempRay, out tempRayHit, tempVector.magnitude)) {
						objTemp = tempRayHit.transform.gameObject;
						
						// this fixes a bug where the friendly ai was attacking a target that was behind it
						rotationVector = targetObject.transform.position - transform.position;
						
						// friendly ai
						if (objTemp.GetComponent(typeof(AIScript)) != null) {
							tempValue = Vector3.Distance (targetObject.transform.position, transform.position);
							if (tempValue < 12) {
								// The firing direction is kept in storeRotationVector and forced
								// as the facing through rotationVectorOverrideState.
								storeRotationVector = targetObject.transform.position - transform.position;
								firedAtTarget = true;
								HandleAIBullets();
								rotationVectorOverrideState = true;
							}
						// player bullets will block friendly ai from shooting at a target behind them
						} else if (objTemp.GetComponent(typeof(BulletScript)) != null) {
							firedAtTarget = true;
							HandleAIBullets();
							rotationVectorOverrideState = true;
						// if something else is in the way, don't fire
						} else {
							rotationVector = playerObject.transform.position - transform.position;
						}
					}
				}
            } else if (playerObject != null) {
				// With no enemy in the list, the friendly follows the player.
				targetObject = playerObject;
                rotationVector = playerObject.transform.position - transform.position;
                // Outside its room it drops the target and turns to its random heading.
                if (followPlayerInRoom != 0 && ptrScriptVariable.currentRoomID != followPlayerInRoom) {
					targetObject = null;
					rotationVector = randomRotationVector;
				}
			}
			if (rotationVector.magnitude > 0) {
			    transform.rotation = Quaternion.LookRotation(rotationVector); 
			}
        }
        // Speed starts from the base value each frame.
        moveSpeed = moveSpeedMax;
        if (targetObject != null) {
			// A civilian near the safe zone turns toward it, whatever it was after.
			if (isCivillian == true && ptrScriptVariable.objCivillianSafeZone != null
			&& Vector3.Distance (ptrScriptVariable.objCivillianSafeZone.transform.position, transform.position) < 10) {
				targetObject = ptrScriptVariable.objCivillianSafeZone;
				rotationVector = targetObject.transform.position - transform.position;
			}
			distanceToTarget = Vector3.Distance(targetObject.transform.position, transform.position);
			
			// activate path objects
			if (pathObjTotal != 0) {
				// Path walkers use FindPath and skip everything below.
				FindPath ();
				return;
			}
			
			// Beyond three times distanceToMelee the friendly counts as moving again.
			if (distanceToTarget > distanceToMelee * 3) {
				isFriendlyMovingState = false;
			}
			
			// Friendlies stop at distanceToMelee times this multiplier from the player. While the
			// player's doorState is set and followPlayerInRoom is 0, the multiplier drops to 1.8
			// and they run at 1.8 times speed. This test reads ptrScriptAIplayer, which must be
			// set here.
			float meleeRangeMultiplier = 5;
			if (ptrScriptAIplayer.doorState == true && isFriendly == true && followPlayerInRoom == 0) {
				meleeRangeMultiplier = 1.8f;
				moveSpeed = moveSpeedMax * 1.8f; // so the bot runs to the door
			} else {
				moveSpeed = moveSpeedMax;
			}
			
			// running up to the player when first seen
			if (playerObject != null) {
				// Enemies more than 15 units from the player, other than largePar ones and path
				// walkers, move at double speed.
				if (Vector3.Distance (transform.position, playerObject.transform.position) > 15 && largePar == false && pathObjTotal == 0 && isFriendly == false) {
					moveSpeed *= 2;
				}
			}

			// increasing movement range for friendlies that are far away
			if (isFriendly == true) {
				tempValue = Vector3.Distance (transform.position, playerObject.transform.position);
				animationFrameRate = 11;
				if (tempValue >= 5) {
					moveSpeed *= 1 + ((tempValue - 5) * 0.5f);
					animationFrameRate *= 1 + ((tempValue - 5) * 0.5f);
				}
			}
			
			// friendlies stop and wait when they are close to the player
			if (targetObject == playerObject) {
				// A friendly near the player stops. While isFriendlyMovingState is set, the limit
				// grows by half a distanceToMelee. With the door multiplier 1.8 and
				// distanceToMelee 0.8, it stops under 1.44 units and stays stopped up to 1.84.
				// With the normal multiplier 5 the flag is cleared above 2.4 units, so the limit
				// stays at 4.0.
				if ((distanceToTarget < distanceToMelee * meleeRangeMultiplier && isFriendlyMovingState == false)
				|| (distanceToTarget < distanceToMelee * (meleeRangeMultiplier + 0.5f) && isFriendlyMovingState == true)) {
					if (isFriendly == true) {
						isFriendlyMovingState = true;
        	        	moveVelocity = Vector3.zero;
				
						meleeAttackState = false;
						
						if (targetObject == null || targetObject == playerObject) {
							// Within 1.4 × distanceToMelee it turns to the player; farther out it
							// keeps its last stored facing.
							if (distanceToTarget < distanceToMelee * 1.4f) {
								storeRotationVector = playerObject.transform.position - transform.position;
							}
							rotationVector = storeRotationVector;
							rotationVectorOverrideState = true;
							rotationVectorOverride = storeRotationVector;
						}
						return;
					}
				}
				// Kept for the next frame's stop.
				storeRotationVector = rotationVector;
			}
			
			// A waiting character wakes when the player comes within seekPlayerOnProximity or,
			// unless it is a civilian, when it is hurt. Waking clears the value for good.
			if (seekPlayerOnProximity > 0) {
				if (Vector3.Distance (playerObject.transform.position, transform.position) <= seekPlayerOnProximity || (health < healthMax && isCivillian == false)) {
					
					// save a survivor!
					if (isFriendly == true && thisIsPlayer == false) {
						// Waking a friendly counts as saving one survivor.
						ptrScriptVariable.survivorsRemaining--;
					}
					seekPlayerOnProximity = 0;
					// levelUpCratesState makes the civilian's rescue count only once.
					if (isCivillian == true) {
						if (levelUpCratesState == false) {
							ptrScriptVariable.civilliansSaved++;
							levelUpCratesState = true;
							ptrScriptVariable.levelUpWithCratesState = true;
							ptrScriptVariable.spawnCivs--;

						}
					} else {
						if (isFriendly == true) {
							// Reaching a friendly soldier in extract mode raises the difficulty by
							// 5.
							if (ptrScriptVariable.gameMode == ptrScriptVariable.isMissionExtractMode) {
								ptrScriptVariable.survivalLevelDifficulty += 5;
							}
						}
					}
				} else {
					
					// finish killing the civillian
					if (isCivillian == true) {
						// A civilian not yet reached stays in its melee state facing its target
						// and does not move.
						meleeAttackState = true;
						rotationVector = targetObject.transform.position - transform.position; 
		        		transform.rotation = Quaternion.LookRotation(rotationVector.normalized); 
						return;
					}
					
		        	// A waiting character stands still and looks ahead; distanceToTarget is set to
		        	// 10 for this frame.
		        	moveVelocity = Vector3.zero;
					distanceToTarget = 10;

					// stop and look in the player direction
					meleeAttackState = false;
					rotationVector = transform.forward;
					return;
				}
			}
			meleeAttackState = false;
			// meleeAttackState was just cleared, so melee starts whenever the target is within
			// distanceToMelee.
			if (distanceToTarget < distanceToMelee 
			&& meleeAttackState == false) {
				meleeAttackState = true;
				// The melee sound plays once; playMeleeSoundState then blocks it until the target
				// leaves melee range.
				if (playMeleeSoundState == 0) {
					if (largePar == true) {
						Instantiate(ptrScriptVariable.sndWeaponAlienMeleeStrong, Vector3.zero, Quaternion.identity);
					} else {
						Instantiate(ptrScriptVariable.sndWeaponAlienMelee, Vector3.zero, Quaternion.identity);
					}
					playMeleeSoundState = 1;
				}
			}
			if (meleeAttackState == false) {
				playMeleeSoundState = 0;
			}
			
			// don't move while pummeling
			if (currentFrame == frameMelee || meleeAttackState == true) {
        	    // No movement while in the melee state or while its animation plays.
        	    moveVelocityTo = Vector3.zero;
				moveVelocity = moveVelocityTo;
			} else {
				moveVelocityTo = targetObject.transform.position - transform.position;
			}
			if (isFriendly == true) {
				// Friendlies keep their distance in bands of distanceToMelee: below 4 times they
				// back away, from 4 to 5 times they hold, and above 5 times they close in.
				// Civilians hold in that last band unless the target is the player. With 0.8 the
				// band edges are 3.2 and 4.0 units; exactly 5 times falls in no band and keeps the
				// earlier value.
				if (distanceToTarget < distanceToMelee * 4) {
					tempValue = Vector3.Distance (targetObject.transform.position, transform.position);
					moveVelocityTo = transform.position - targetObject.transform.position;
				} else if (distanceToTarget >= distanceToMelee * 4 && distanceToTarget < distanceToMelee * 5) {
					moveVelocityTo = Vector3.zero;
				} else if (distanceToTarget > distanceToMelee * 5) {
					if (isCivillian == false) {
					 	moveVelocityTo = targetObject.transform.position - transform.position;
					} else if (targetObject != playerObject) {
						moveVelocityTo = Vector3.zero;
					}
				}
			}
			 
			// have friendlies back away from a close target
			if (isFriendly == true && distanceToTarget < distanceToMelee * 4) {
				moveVelocityTo = transform.position - targetObject.transform.position;
			}
       		// moveVelocity eases toward the wanted direction only slowly: at moveSpeed 10 and 60
       		// frames a second the Lerp factor is 10 × 0.004 / 60 ≈ 0.00067. ProcessMovement uses
       		// its direction, not its size.
       		moveVelocity = Vector3.Lerp(moveVelocity, moveVelocityTo, Time.deltaTime * moveSpeed * 0.004f); //movement spped

			// turn the character towards the target
			if (firedAtTarget == false) {
				// Unless it fired this frame, the character faces its target.
				rotationVector = targetObject.transform.position - transform.position; 
			}
        } else {
        	// Without a target the character stands, with distanceToTarget set to 100.
        	moveVelocity = Vector3.zero;
			distanceToTarget = 100;
			meleeAttackState = false;
        }
    }
    
    /// <summary>
    /// Moves a path walker along pathObjects once it has a target. While waiting it stands like
    /// other waiting characters. Once awake it may drop an egg behind itself each frame and walks
    /// to the current waypoint, moving on to the next when within 1 unit.
    /// </summary>
    void FindPath () {
		// wait until the player gets close or the hatcher is hurt
		if (seekPlayerOnProximity > 0) {
			// distanceToTarget here is still the distance to targetObject set by FindAIInput.
			if (distanceToTarget <= seekPlayerOnProximity || health < healthMax) {
				seekPlayerOnProximity = 0;
			} else {
				moveVelocity = Vector3.zero;
				distanceToTarget = 10;

				// stop and look in the player direction
				meleeAttackState = false;
				rotationVector = transform.forward;
			}
			return;
		} else {
			// hatcher
			if (distanceToTarget < 7) {
				// The chance is per Update call: 4% within 7 units of the target and 0.8% farther
				// out, so about 2.4 or 0.48 eggs a second at 60 frames a second. The egg spawns 1
				// unit behind, facing away.
				if (Random.value < 0.04f) {
					tempVector = Quaternion.AngleAxis(180, Vector3.up) * transform.forward;
					createPosition = transform.position + (tempVector.normalized * 1);
					Instantiate(ptrScriptVariable.objAlienEggTimed, createPosition, Quaternion.LookRotation(tempVector));
					
					// The egg-laying sound plays only within 12 units of the player.
					if (Vector3.Distance (transform.position, playerObject.transform.position) < 12) {
						Instantiate(ptrScriptVariable.sndAlienLayAnEgg, createPosition, Quaternion.LookRotation(tempVector));
					}
				}
			} else {
				if (Random.value < 0.008f) {
					tempVector = Quaternion.AngleAxis(180, Vector3.up) * transform.forward;
					createPosition = transform.position + (tempVector.normalized * 1);
					Instantiate(ptrScriptVariable.objAlienEggTimed, createPosition, Quaternion.LookRotation(tempVector));
					
					if (Vector3.Distance (transform.position, playerObject.transform.position) < 12) {
						Instantiate(ptrScriptVariable.sndAlienLayAnEgg, createPosition, Quaternion.LookRotation(tempVector));
					}
				}
			}
		}
		// From here distanceToTarget holds the distance to the waypoint, not to the target.
		distanceToTarget = Vector3.Distance (pathObjects[currentPathNode].transform.position, transform.position);
		
		if (distanceToTarget < 1) {
			currentPathNode++;
			// After the last waypoint it returns to the first one.
			if (currentPathNode > pathObjTotal - 1) {
				currentPathNode = 0;
			}
		}
		
		if (currentFrame == frameMelee || meleeAttackState == true) {
    	    moveVelocityTo = Vector3.zero;
			moveVelocity = moveVelocityTo;
		} else {
			moveVelocityTo = pathObjects[currentPathNode].transform.position - transform.position;
		}
   		moveVelocity = Vector3.Lerp(moveVelocity, moveVelocityTo, Time.deltaTime * moveSpeed * 0.004f); //movement spped

		rotationVector = pathObjects[currentPathNode].transform.position - transform.position; 
    }
    
    void HandleMovement () {
		// A friendly with zero speed that is following the player keeps its start-of-frame
		// rotation and gets no force; every other character runs ProcessMovement.
		if (moveSpeed == 0 && isFriendly == true && targetObject == playerObject) {
			transform.rotation = storeRotation;
		} else {
			ProcessMovement ();
		}
    }
    
    /// <summary>
    /// Turns moveVelocity into physics force. It first pushes against the current velocity, so the
    /// character stops when nothing drives it. Non-player characters other than path walkers then
    /// cast a short ray toward the target and slide sideways along whatever blocks it, and enemies
    /// in the open also turn their path by randomAngleStrafe. The final direction is normalised and
    /// applied as moveSpeed × Time.deltaTime.
    /// </summary>
    void ProcessMovement () {
		if (seekPlayerOnProximity > 0) {
			return;
		}
		// The braking force is the velocity times Time.deltaTime × 1000, applied in reverse on all
		// three axes.
		movingVelocity = rigidbody.GetPointVelocity(transform.position) * Time.deltaTime * 1000;
		rigidbody.AddForce(-movingVelocity.x, -movingVelocity.y, -movingVelocity.z);
				
		bool wallBeingHitState = false;
		
		if (thisIsPlayer == false && pathObjTotal == 0) {
			if (targetObject != null) {
				// Friendlies skip the obstacle check while the player's doorState is set.
				if (ptrScriptAIplayer.doorState == false && isFriendly == true
				|| isFriendly == false) {
		    
                    // The ray starts rayLengthFromOrigin ahead along the facing at height
                    // traceZlayer and points flat at the target; only hits within 1 unit count.
                    tempRay.origin = transform.position + (rotationVector.normalized * rayLengthFromOrigin);
                    tempRay.origin = new Vector3(tempRay.origin.x, traceZlayer, tempRay.origin.z);
                    tempRay.direction = new Vector3(targetObject.transform.position.x, traceZlayer, targetObject.transform.position.z) - new Vector3(transform.position.x, traceZlayer, transform.position.z);
		
		            Debug.DrawLine(tempRay.origin, tempRay.origin + tempRay.direction, Color.red);
		        
					if (Physics.Raycast(tempRay, out tempRayHit, 1)) {
		                objTemp = tempRayHit.transform.gameObject;
						// Enemies react to anything except bullets, and only while farther than
						// 1.4 units from the target; friendlies react only to objects without an
						// AIScript.
						if ((objTemp.GetComponent(typeof(BulletScript)) == null && distanceToTarget > 1.4f && isFriendly == false)
						|| (isFriendly == true && objTemp.GetComponent(typeof(AIScript)) == null)) {
        	        	    ptrScriptAI2 = null;
		                    if (objTemp.GetComponent(typeof(AIScript)) != null) {
		                        ptrScriptAI2 = (AIScript)objTemp.GetComponent(typeof(AIScript));
								if (ptrScriptAI2.isFriendly == false) {
		        		        	// When blocked by another enemy, the character slides along
		        		        	// the hit surface, with the surface normal turned 90 degrees
		        		        	// in randomStrafeDirection.
		        		        	applyStrafeVector = Quaternion.AngleAxis(90 * randomStrafeDirection, Vector3.up) * tempRayHit.normal;
									storeRotationVector = targetObject.transform.position - transform.position;
									// An enemy whose room differs from the player's current room
									// gives up on the player and stops.
									if (currentAIroomObj != null && currentAIroomObj != ptrScriptVariable.objCurrentRoom && targetObject == playerObject) {
										targetObject = null;
										rotationVector = transform.forward;
										moveVelocityTo = Vector3.zero;
										moveVelocity = moveVelocityTo;
										return;
									}
								}
							} else {
								// Any other obstacle counts as a wall, which turns off the random
								// angle below; objects with a PhysicsObjectScript cause no slide.
								wallBeingHitState = true;
								if (objTemp.GetComponent(typeof(PhysicsObjectScript)) == null) {
									if (currentAIroomObj != null && currentAIroomObj != ptrScriptVariable.objCurrentRoom && targetObject == playerObject) {
										targetObject = null;
										rotationVector = transform.forward;
										moveVelocityTo = Vector3.zero;
										moveVelocity = moveVelocityTo;
										return;
									} 
									if (ptrScriptAI2 == null) {
										wallBeingHitState = true;
		        	        			applyStrafeVector = Quaternion.AngleAxis(90 * randomStrafeDirection, Vector3.up) * tempRayHit.normal;
										storeRotationVector = targetObject.transform.position - transform.position;
									}
								}
							}
						}
		            } else {
                        // A clear ray lets collisions change the strafe direction again.
                        dontChangeDirectionState = false;
                        applyStrafeVector = moveVelocity; // back to the normal floaty route
                    }
		        } else {
					applyStrafeVector = moveVelocity;
				}
		    } else {
				applyStrafeVector = moveVelocity;
			}
		} else {
			applyStrafeVector = moveVelocity;
		}
		// Non-player characters face where they are pushed, except during melee.
		if (thisIsPlayer == false && currentFrame != frameMelee) {
			rotationVector = applyStrafeVector;
		}
		if (wallBeingHitState == false) {
			if (thisIsPlayer == false && isFriendly == false) {
				// tempValue is shared scratch, so this test reads whatever was stored in it last.
				// Inside the range 1 to 9 the enemy's path turns by randomAngleStrafe; outside it,
				// randomAngleStrafe is set to 0 and stays 0.
				if (tempValue < 9 && tempValue > 1 && currentFrame != frameMelee) {
					applyStrafeVector = Quaternion.AngleAxis(randomAngleStrafe, Vector3.up) * applyStrafeVector;
					if (currentFrame != frameMelee) {
						rotationVector = applyStrafeVector;
					}
				} else {
					randomAngleStrafe = 0;
				}
			}
		}
		
        rigidbody.AddForce(applyStrafeVector.normalized * moveSpeed * Time.deltaTime);

		// A firing friendly keeps facing its target whatever direction it moves in.
		if (rotationVectorOverrideState == true) {
			rotationVector = rotationVectorOverride;
		}
        
		if (rotationVector.magnitude > 0) {
        	transform.rotation = Quaternion.LookRotation(rotationVector.normalized);
		}
    }

    /// <summary>
    /// FindAnimation chooses the state, then ProcessAnimation steps the frames; ProcessAnimation
    /// can end a melee that FindAnimation kept.
    /// </summary>
    void HandleAnimation () {
	    FindAnimation();
        ProcessAnimation();
    }
    
    /// <summary>
    /// A melee lasts until ProcessAnimation finishes its frames, for every character except a
    /// civilian that has been reached. Otherwise, a push with speed and no forklift means walking,
    /// and anything else means standing.
    /// </summary>
    void FindAnimation () {
		if (meleeAttackState == true) {
	    	currentFrame = frameMelee;
	    }
	    
	    // allow the enemy to play melee animatino for civillians
	    if (currentFrame == frameMelee) {
			if (isCivillian == false || (isCivillian == true && seekPlayerOnProximity != 0)) {
				// don't check animation for melee
				return;
			}
		}
		
		if (applyStrafeVector.magnitude > 0 && moveSpeed > 0 && objForkLift == null) {
			currentFrame = frameWalk;
		} else {
			currentFrame = frameStand;
		}
    }
    
    /// <summary>
    /// Steps frameNumber through the range of the current state at animationFrameRate frames a
    /// second and turns it into a sprite sheet offset.
    /// </summary>
    void ProcessAnimation () {
		// the range of frames of the current state
		float animationMin = standAnimationMin;
		float animationMax = standAnimationMax;
		if (currentFrame == frameWalk) {
			animationMin = walkAnimationMin;
			animationMax = walkAnimationMax;
		}
		if (currentFrame == frameMelee) {
			animationMin = meleeAnimationMin;
			animationMax = meleeAnimationMax;
		}
		// a new state starts at its first frame
		if (frameNumber < animationMin || frameNumber > animationMax) {
			// A frame outside the range means the state changed, so playback starts again from the
			// first frame.
			frameNumber = animationMin;
			animationTime = 0;
		}
		// animationTime gathers fractions of a frame: at 15 frames a second and 60 Update calls a
		// second it passes 1 on every fourth call.
		animationTime += Time.deltaTime * animationFrameRate;
		if (animationTime >= 1) {
			animationTime -= 1;
			frameNumber++;
			// Past the end, playback wraps to the first frame; a melee wraps into the stand range
			// instead.
			if (frameNumber > animationMax) {
				// a melee plays once and then returns to standing
				if (currentFrame == frameMelee) {
					currentFrame = frameStand;
					animationMin = standAnimationMin;
				}
				frameNumber = animationMin;
			}
		}
		// frames count from 1, left to right and top to bottom over the sheet; the offset is
		// measured from the bottom left
		spriteSheetCount = new Vector2((frameNumber - 1) % spriteSheetTotalRow, Mathf.Floor((frameNumber - 1) / spriteSheetTotalRow));
		// Example with 5 columns and 6 rows: frame 12 gives column 11 % 5 = 1 and row floor(11 /
		// 5) = 2, so the offset is (0.2, 1 - 3/6 = 0.5).
		spriteSheetOffset = new Vector2(spriteSheetCount.x / spriteSheetTotalRow, 1 - (spriteSheetCount.y + 1) / spriteSheetTotalHigh);
    }
    
    /// <summary>
    /// Plays the death sounds, updates the VariableScript counters, score and money, spawns a burst
    /// at ground level and destroys the object. Every counter raised for this character in Awake or
    /// Start is lowered again here.
    /// </summary>
    void AIDeath () {
		// death sound
		if (largePar == true) {
			// The strong death sound plays twice, at the player's position.
			Instantiate(ptrScriptVariable.sndDeathAlienStrong, playerObject.transform.position, Quaternion.identity);
			Instantiate(ptrScriptVariable.sndDeathAlienStrong, playerObject.transform.position, Quaternion.identity);
		} else {
			Instantiate(ptrScriptVariable.sndDeathAlien, Vector3.zero, Quaternion.identity);
			if (pathObjTotal > 0) {
				Instantiate(ptrScriptVariable.sndDeathAlien, Vector3.zero, Quaternion.identity); // double grunts for the fattie
			}
		}
	    if (isCivillian == true) {
		    ptrScriptVariable.civilliansInPlay--;
		}
		
		// penalty
	    if (isCivillian == true && seekPlayerOnProximity == 0) {
			// A civilian killed after being reached lowers the difficulty and the saved count.
			ptrScriptVariable.survivalLevelDifficulty--;
			ptrScriptVariable.civilliansSaved--;
		}
	    if (thisIsPlayer == true) {
		    ptrScriptVariable.saveGameState = true;
	    }
	    if (isFriendly == true && thisIsPlayer == false) {
		       ptrScriptVariable.friendliesAlive--;
	    }
	    // The player's own death only sets saveGameState; the enemy bookkeeping below runs for
	    // enemies alone.
	    if (isFriendly == false) {
		    ptrScriptVariable.enemyCount--;
		    // smallPar enemies count only in totalEnemySmallKills and give no score. Others score
		    // 10 if largePar, 20 if they are path walkers and 1 otherwise.
		    if (smallPar == false) {
		        ptrScriptVariable.totalEnemyKills++;
				if (largePar == true) {
		        	ptrScriptVariable.currentScore += 10;
				} else if (pathObjTotal > 0) {
		        	ptrScriptVariable.currentScore += 20;
				} else {
		        	ptrScriptVariable.currentScore += 1;
				}
			} else {
		        ptrScriptVariable.totalEnemySmallKills++;
			}
			if (largePar == true) {
		        ptrScriptVariable.statGrandTotalStrongKills++;
			}
	        ptrScriptVariable.statGrandTotalEnemyKills++;
	        ptrScriptVariable.roundEnemyKills++;
			
			// handle hatches
			if (pathObjTotal > 0) {
			    // Path walkers also leave enemyHatcherCount and play one more death sound.
			    ptrScriptVariable.enemyHatcherCount--;
				ptrScriptVariable.statGrandTotalHatcherKills++;
				
				Instantiate(ptrScriptVariable.sndDeathAlien, Vector3.zero, Quaternion.identity); // double grunts for the fattie
			}
		
			// Money is 10% of moneyGiveaway, truncated and at least 2, plus a truncated bonus that
			// grows with the square of the difficulty. Example: moneyGiveaway 10 at difficulty 20
			// gives 2 + (int)(2 × 400 × 0.003 = 2.4) = 4.
			float findMoney = (int)Mathf.Max(moneyGiveaway * 0.1f, 2);
			
			findMoney += (int)(findMoney * ptrScriptVariable.survivalLevelDifficulty * ptrScriptVariable.survivalLevelDifficulty * 0.003f);
	        ptrScriptVariable.money += findMoney;
			ptrScriptVariable.totalMoney += findMoney;
		}
		if (isFriendly == true) {
        	Instantiate(ptrScriptVariable.parPlayerExplode, 
				new Vector3(transform.position.x, -0.3f, transform.position.z), 
				Quaternion.identity);
		} else {
		    if (smallPar == true) {
		        Instantiate(ptrScriptVariable.parAlienExplodeSmall, 
				new Vector3(transform.position.x, -0.3f, transform.position.z), 
				Quaternion.identity);
		    } else if (largePar == true) {
		        Instantiate(ptrScriptVariable.parAlienExplodeLarge, 
				new Vector3(transform.position.x, -0.3f, transform.position.z), 
				Quaternion.identity);
		    } else {
		        Instantiate(ptrScriptVariable.parAlienExplode, 
				new Vector3(transform.position.x, -0.3f, transform.position.z), 
				Quaternion.identity);
		    }
		}
        Destroy(gameObject);
    }
    	
    /// <summary>
    /// Sets the grunt volume, keeps the player's nearest lists up to date, runs the camera for the
    /// player and deals melee damage once the melee animation is far enough along. It runs after
    /// the animation step, so it sees the frame reached in this Update.
    /// </summary>
    void HandleLateCalculations () {
        if (playerObject != null) {
			if (sndGrunt != null) {
				if (Time.timeScale == 0) {
					sndGrunt.volume = 0;
				} else {
					// Volume falls linearly to 0 at 50 units and is scaled by 1 - musicVolume. At
					// 25 units with musicVolume 0.2 it is 0.5 × 0.8 = 0.4.
					tempValue = (Vector3.Distance (transform.position, playerObject.transform.position) / 50);
					tempValue = Mathf.Min (tempValue, 1);
					sndGrunt.volume = (1 - tempValue) * (1 - ptrScriptVariable.musicVolume);
				}
			}
        } else {
			if (sndGrunt != null) {
				sndGrunt.volume = 0;
			}
		}
		
        // An enemy within 10 units of the player takes the first slot that is empty or holds an
        // enemy farther from the player, unless it is already listed. Beyond 10 units it removes
        // itself. A displaced enemy is dropped, not moved down.
        if (ptrScriptAIplayer != null && isFriendly == false) {
			// find closest melee targets for friendlies to attack
            bool storeBool = true;
			float findDistance = 10;
            for (i = 0; i <= 9; i++) {
                // This tests the enemy's own distance, so the result is the same for all ten
                // slots.
                if (Vector3.Distance (transform.position, playerObject.transform.position) < findDistance) {
                    if (ptrScriptAIplayer.nearestEnemy[i] == null) {
						storeBool = true;
						for (j = 0; j <= 9; j++) {
							if (ptrScriptAIplayer.nearestEnemy[j] == gameObject) {
								storeBool = false;
							}
						}
						if (storeBool == true) {
                            ptrScriptAIplayer.nearestEnemy[i] = gameObject;
						}
                    } else if (Vector3.Distance (transform.position, playerObject.transform.position) < Vector3.Distance (ptrScriptAIplayer.nearestEnemy[i].transform.position, playerObject.transform.position)) {
						storeBool = true;
						for (j = 0; j <= 9; j++) {
							if (ptrScriptAIplayer.nearestEnemy[j] == gameObject) {
								storeBool = false;
							}
						}
						if (storeBool == true) {
                        	ptrScriptAIplayer.nearestEnemy[i] = gameObject;
						}
                    }
				} else {
                    if (ptrScriptAIplayer.nearestEnemy[i] == gameObject) {
                        ptrScriptAIplayer.nearestEnemy[i] = null;
                    }
                }
            }
        }
        
        // Same for friendlies, using slots 1 to 9 and keeping slot 0 as the player.
        if (ptrScriptAIplayer != null && isFriendly == true && playerObject != gameObject) {
			// find closest melee targets for friendlies to attack
            bool storeBool = true;
            ptrScriptAIplayer.nearestFriendly[0] = playerObject;
            for (i = 1; i <= 9; i++) {
                if (Vector3.Distance (transform.position, playerObject.transform.position) < 10) {
                    if (ptrScriptAIplayer.nearestFriendly[i] == null) {
						storeBool = true;
						for (j = 1; j <= 9; j++) {
							if (ptrScriptAIplayer.nearestFriendly[j] == gameObject) {
								storeBool = false;
							}
						}
						if (storeBool == true) {
                            ptrScriptAIplayer.nearestFriendly[i] = gameObject;
						}
                    } else if (Vector3.Distance (transform.position, playerObject.transform.position) < Vector3.Distance (ptrScriptAIplayer.nearestFriendly[i].transform.position, playerObject.transform.position)) {
						storeBool = true;
						for (j = 1; j <= 9; j++) {
							if (ptrScriptAIplayer.nearestFriendly[j] == gameObject) {
								storeBool = false;
							}
						}
						if (storeBool == true) {
                        	ptrScriptAIplayer.nearestFriendly[i] = gameObject;
						}
                    }
				} else {
                    if (ptrScriptAIplayer.nearestFriendly[i] == gameObject) {
                        ptrScriptAIplayer.nearestFriendly[i] = null;
                    }
                }
            }
        }
        
        if (thisIsPlayer == true) {
            HandleCamera();
            // The unlimited award tops the reserves up every frame.
            if (ptrScriptVariable.awardUnlimited == true) {
                clipSizeRifleRemaining = 999;
                clipSizeShotgunRemaining = 400;
                clipSizeFlameThrower = 6000;
                clipSizeSniperRemaining = 300;
            }
        }
			
		if (meleeDamageDelayTime > 0) {
			meleeDamageDelayTime = Mathf.Max (meleeDamageDelayTime - Time.deltaTime, 0);
		}
			
		// deal melee damage
	    if (currentFrame == frameMelee) {
			// How far the melee animation has run, from 0 to 1. With frames 23 to 30, frame 26
			// gives 3/7 ≈ 0.43, past the 0.3 needed; largePar needs more than 0.5, first reached
			// at frame 27.
			tempValue = (frameNumber - meleeAnimationMin) / (meleeAnimationMax - meleeAnimationMin);
			if ((tempValue > 0.3f && largePar == false)
			 || (tempValue > 0.5f && largePar == true)) {
				if (thisIsPlayer == false && targetObject != null) {
					// A hit needs the target within 2 × distanceToMelee and the one-second delay
					// to be over.
					if (Vector3.Distance (transform.position, targetObject.transform.position) < distanceToMelee * 2 && meleeDamageDelayTime == 0) {
						// Once the mission is complete, this character's melee damage stays 0 for
						// the rest of its life.
						if (ptrScriptVariable.missionComplete == true) {
							damageMelee = 0;
						}
						Instantiate(ptrScriptVariable.parPlayerHit, 
							new Vector3(targetObject.transform.position.x, -0.3f, targetObject.transform.position.z), 
							Quaternion.identity);
						if (largePar == true) {
							Instantiate(ptrScriptVariable.sndHitPlayerStrong, Vector3.zero, Quaternion.identity);
						} else {
							Instantiate(ptrScriptVariable.sndHitPlayer, Vector3.zero, Quaternion.identity);
						}
						
						meleeDamageDelayTime = 1;
						ptrScriptAI2 = (AIScript)targetObject.GetComponent(typeof(AIScript));
						if (targetObject == playerObject) {
							// Damage to the player grows with difficulty, with extra terms past 15
							// and again past 20, so it climbs faster at high levels.
							if (ptrScriptVariable.survivalLevelDifficulty <= 15) {
								ptrScriptAI2.health -= damageMelee * (1 + (ptrScriptVariable.survivalLevelDifficulty / 15));
							} else if (ptrScriptVariable.survivalLevelDifficulty <= 20) {
								tempValue = (ptrScriptVariable.survivalLevelDifficulty / 15) + ((ptrScriptVariable.survivalLevelDifficulty - 15) / 10);
								ptrScriptAI2.health -= damageMelee * (1 + tempValue);
							} else {
								tempValue = (ptrScriptVariable.survivalLevelDifficulty / 15) + ((ptrScriptVariable.survivalLevelDifficulty - 15) / 10) + ((ptrScriptVariable.survivalLevelDifficulty - 20) / 6);
								ptrScriptAI2.health -= damageMelee * (1 + tempValue);
							}
						
							
							// Screen effects use at least 20 damage: a hit of 2 adds 0.5 to
							// damageAmbientIntensity and about 0.67 to cameraShake.
							tempValue = Mathf.Max(damageMelee, 20);

	                        // A new shake angle is chosen only when no shake is running.
	                        ptrScriptVariable.damageAmbientIntensity += Mathf.Min(tempValue / 40, 1);
	                        if (ptrScriptVariable.cameraShake == 0) {
	                            ptrScriptVariable.cameraShakeAngle = Random.value * 360;
	                        }
	                        ptrScriptVariable.cameraShake += (tempValue / 30);
						} else {
							ptrScriptAI2.health -= damageMelee;
						}
						if (ptrScriptAI2.isFriendly == true) {
							// Melee damage of exactly 60 or 30 also knocks a friendly target back,
							// with 15000 or 2500 force along the line of the hit.
							if (damageMelee == 60) {
								tempVector = targetObject.transform.position - transform.position;
								tempVector = tempVector.normalized * 15000;
								targetObject.rigidbody.AddForce(tempVector.x, 0, tempVector.z);
							} else if (damageMelee == 30) {
								tempVector = targetObject.transform.position - transform.position;
								tempVector = tempVector.normalized * 2500;
								targetObject.rigidbody.AddForce(tempVector.x, 0, tempVector.z);
							}
						}
					}
				}
			}
		}
    }
    
    void HandleCamera () {
		// follows the player from its starting height; after getting in or out of a forklift it
		// blends over from where it was for about a second
		tempVector = new Vector3(transform.position.x, storeCameraYpos, transform.position.z);
		if (cameraTransitionAmount < 1) {
			cameraTransitionAmount = Mathf.Min (cameraTransitionAmount + Time.deltaTime, 1);
			tempVector = Vector3.Lerp(cameraTransitionFrom, tempVector, cameraTransitionAmount);
		}
		// the shake swings the camera to and fro by at most a unit and dies away
		ptrScriptVariable.cameraShake = Mathf.Clamp (ptrScriptVariable.cameraShake - Time.deltaTime * 2, 0, 1);
		// The shake value falls by 2 a second and cameraShakeReal follows it smoothly.
		ptrScriptVariable.cameraShakeReal = Mathf.Lerp (ptrScriptVariable.cameraShakeReal, ptrScriptVariable.cameraShake, Time.deltaTime * 15);
		// Turning the angle by 180 degrees each frame puts the offset on the opposite side every
		// frame.
		ptrScriptVariable.cameraShakeAngle += 180;
		tempVector += Quaternion.AngleAxis(ptrScriptVariable.cameraShakeAngle, Vector3.up) * new Vector3(0, 0, ptrScriptVariable.cameraShakeReal);
		cameraObject.transform.position = tempVector;
    }
    
    /// <summary>
    /// Fires for friendly characters and is called from FindAIInput on frames with a clear shot.
    /// clipSize is reset to 100 on every call, so AI fire never runs dry, and shotDelay counts down
    /// only on the frames this is called.
    /// </summary>
    void HandleAIBullets () {
		clipSize = 100;
        if (clipSize > 0) {
			shotDelay -= Time.deltaTime;
        	if (shotDelay <= 0) {
                clipSize--;
                
				// the default enemies bullet shot for this frame
				int numOfBulletsToFire = 1;
				randomBulletSpeed = 0;

				// Machine gun: one bullet every 0.15 s of firing.
				if (isFriendlyShotID == 0) { // machine gun
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletMachineGun;
					shotDelay += 0.15f;
					clipAccuracyStill = 0;
					clipAccuracyMoving = 0;
					
				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
				}
				// Shotgun: eight pellets every 0.6 s, with a 40-degree spread (±20) and speed
				// varied by 0.4 in total.
				if (isFriendlyShotID == 1) { // shotgun
					numOfBulletsToFire = 8;
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletShotgun;
					randomBulletSpeed = 0.4f;
					shotDelay += 0.6f;
					clipAccuracyStill = 0;
					clipAccuracyMoving = 0;
					
				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
					clipAccuracyMoving = 40;
				}
				// Sniper: a shot every 0.45 s at difficulty 20 and above, otherwise every 0.6 s.
				if (isFriendlyShotID == 2) { // Sniper
					Instantiate(ptrScriptVariable.sndWeaponSniperFire, Vector3.zero, Quaternion.identity);
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletSniper;
					if (ptrScriptVariable.survivalLevelDifficulty >= 20) {
						shotDelay += 0.45f;
					} else {
						shotDelay += 0.6f;
					}
					clipAccuracyStill = 0;
					clipAccuracyMoving = 0;
					
				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
				}
				
				// i is the shared loop field, so the branch taken depends on the value the last
				// loop left in it.
				if (i == 1) {
					tempVector = Quaternion.AngleAxis(8, Vector3.up) * rotationVector; // the offset from origin of the fired bullet
					createPosition = transform.position + (tempVector.normalized * bulletCreateDistance);
					
					rotationVector = targetObject.transform.position - createPosition;
					tempVector = targetObject.transform.position - createPosition;
				        CreateBullet();
				} else {
					// Each bullet spawns bulletCreateDistance from the centre, 8 degrees round
					// from the facing, and aims at the target from there, turned by up to half of
					// clipAccuracyMoving either way.
					for (i = numOfBulletsToFire; i > 0; i--) { 
						tempVector = Quaternion.AngleAxis(8, Vector3.up) * rotationVector; // the offset from origin of the fired bullet
						createPosition = transform.position + (tempVector.normalized * bulletCreateDistance);

						rotationVector = targetObject.transform.position - createPosition;
						tempVector = Quaternion.AngleAxis(Random.value * clipAccuracyMoving - (clipAccuracyMoving*0.5f), Vector3.up) * rotationVector;
				        CreateBullet();
						// Marks the bullet as fired by a friendly AI for BulletScript.
						ptrScriptBullet.shotByFriendlyAI = true;
						
				        bulletObjects[(i-1)] = objBullet;
					}
					int firstPart;
					int secondPart;
					// Collisions are turned off between every pair of live bullets in slots 0 to
					// 15, so a volley does not collide with itself. Unity objects that were
					// destroyed compare equal to null and are passed over.
					for (firstPart = 0; firstPart <= 15; firstPart++) {
						for (secondPart = 0; secondPart <= 15; secondPart++) {
							if (firstPart != secondPart) {
								if (bulletObjects[firstPart] != null && bulletObjects[secondPart] != null) {
							 		Physics.IgnoreCollision(bulletObjects[firstPart].collider, bulletObjects[secondPart].collider);
							 	}
							}
						}
					}  
				}
			}
        }
    }

    /// <summary>
    /// Fires the selected weapon along the player's facing. Each call with rounds in the clip waits
    /// on shotDelay. A shot takes one round however many pellets it has, sets the weapon's timing
    /// and spread, and spawns its bullets.
    /// </summary>
    void HandlePlayerBullets () {
		rotationVector = transform.forward;
        if (clipSize > 0) {
			shotDelay -= Time.deltaTime;
        	if (shotDelay <= 0) {
                clipSize--;
                
				// the default enemies bullet shot for this frame
				int numOfBulletsToFire = 1;
				// shotDelay restarts from 0, and each weapon then adds its own interval.
				shotDelay = 0;
				playerBulletToSpawn = ptrScriptVariable.objPlayerBullet;

				// The semi-auto fires bursts through shotDelay2. Shot 1 sets the burst to 2, shots
				// 2 and 3 count it down to 0, and shot 3 adds 0.07 s: three rounds 0.05 s apart,
				// then a 0.12 s pause. With the award a burst is nine rounds and the first gap is
				// 0.001 s.
				if (selectedWeapon == weaponShortBurst) {
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletShortBurst;
					shotDelay2 += 0.05f;
					if (shotDelayBurst == 0) {
						if (ptrScriptVariable.awardAdvancedSemiAuto == false) {
							shotDelayBurst = 2;
						} else {
							shotDelayBurst = 8;
							shotDelay2 -= 0.049f;
						}
					} else {
						shotDelayBurst--;
						if (shotDelayBurst == 0) {
							shotDelay2 += 0.07f;
						}
					}
					clipAccuracyStill = clipAccuracyShortBurstStill;
					clipAccuracyMoving = clipAccuracyShortBurstMoving;
					randomBulletSpeed = 0;
				
				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
							  
					Instantiate(ptrScriptVariable.sndWeaponSemiAutoFire, Vector3.zero, Quaternion.identity);
				} else {
					shotDelayBurst = 0;
				}
				
				// The rifle fires every 0.1 s while the trigger is held.
				if (selectedWeapon == weaponRifle) {
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletMachineGun;
					shotDelay += 0.1f;
					shotDelay2 = 0;
					shotDelayBurst = 0;
					clipAccuracyStill = clipAccuracyRifleStill;
					clipAccuracyMoving = clipAccuracyRifleMoving;
					randomBulletSpeed = 0;
					
				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
				              
					Instantiate(ptrScriptVariable.sndWeaponMachineGunFire, Vector3.zero, Quaternion.identity);
				}
				
				// Shotgun: 13 pellets, or in survival mode 8 plus the bullet count level up to 5,
				// so 8 to 13. shotDelay2 leaves 0.1 s between shots; the spread of 40 gives ±20
				// degrees, and speed varies by 0.4 in total.
				if (selectedWeapon == weaponShotgun) {
					numOfBulletsToFire = 13;
					if (ptrScriptVariable.isSurvivalMode == true) {
						numOfBulletsToFire = (int)(8 + Mathf.Min (ptrScriptVariable.shotGunBulletCountLevel, 5)); // level 5 is five upgrade clicks
					}
					shotDelay = 0;
					shotDelay2 = 0.1f;
					shotDelayBurst = 0;
					clipAccuracyStill = clipAccuracyShotgunStill;
					clipAccuracyMoving = clipAccuracyShotgunMoving;
					randomBulletSpeed = 0.4f;
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletShotgun;
					
				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
				              
					Instantiate(ptrScriptVariable.sndWeaponShotgunFire, Vector3.zero, Quaternion.identity);
					
				}
					
				// flameThrowerTempValue stays 1 until fuel drops below 35% of capacity, then falls
				// linearly to 0.2 at empty. With a capacity of 500 and 100 left it is 0.2 + (100 /
				// 175) × 0.8 ≈ 0.66. The flame fires every 0.04 s.
				if (selectedWeapon == weaponFlameThrower) {
					tempValue = clipSizeFlameThrower;
					tempValue2 = clipSizeFlameThrowerMax;
				
					flameThrowerTempValue = 1;
					if (tempValue < clipSizeFlameThrowerMax * 0.35f) {
						tempValue2 *= 0.35f;
						flameThrowerTempValue = 0.2f + ((tempValue / tempValue2) * 0.8f);
					}
				
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletFlameThrower;
					shotDelay += 0.04f; 
					clipAccuracyStill = clipAccuracyFlameThrowerStill;
					clipAccuracyMoving = clipAccuracyFlameThrowerMoving;
					randomBulletSpeed = 0;
				}
					
				// The sniper fires again after 0.25 s.
				if (selectedWeapon == weaponSniper) {
					playerBulletToSpawn = ptrScriptVariable.objPlayerBulletSniper;
					shotDelay = 0;
					shotDelay2 = 0.25f;
					shotDelayBurst = 0;
					clipAccuracyStill = clipAccuracySniperStill;
					clipAccuracyMoving = clipAccuracySniperMoving;
					randomBulletSpeed = 0;

				              Instantiate(ptrScriptVariable.parBulletShell, 
				              new Vector3(transform.position.x, 0.5f, transform.position.z), 
				              transform.rotation);
				              
					Instantiate(ptrScriptVariable.sndWeaponSniperFire, Vector3.zero, Quaternion.identity);
				}
				
				// Each bullet spawns 13 degrees round from the facing at bulletCreateDistance. It
				// flies along the facing, turned by a random angle within half the spread either
				// way: the still spread while no movement key is held, the moving spread
				// otherwise.
				for (i = numOfBulletsToFire; i > 0; i--) { 
					tempVector = Quaternion.AngleAxis(13, Vector3.up) * rotationVector; // the offset from origin of the fired bullet
					createPosition = transform.position + (tempVector.normalized * bulletCreateDistance);

					tempVector = rotationVector;
					
					if (accurateState == false) {
						tempVector = Quaternion.AngleAxis(Random.value * clipAccuracyMoving - (clipAccuracyMoving*0.5f), Vector3.up) * rotationVector;
					} else {
						tempVector = Quaternion.AngleAxis(Random.value * clipAccuracyStill - (clipAccuracyStill*0.5f), Vector3.up) * rotationVector;
					}
			        CreateBullet();

					// Only about one pellet in five keeps its sound.
					if (selectedWeapon == weaponShotgun) {
						if (Random.value < 0.8f) {
							ptrScriptBullet.noSound = true;
						}
					}
					
			        bulletObjects[(i-1)] = objBullet;
				}
				int firstPart;
				int secondPart;
				for (firstPart = 0; firstPart <= 15; firstPart++) {
					for (secondPart = 0; secondPart <= 15; secondPart++) {
						if (firstPart != secondPart) {
							if (bulletObjects[firstPart] != null && bulletObjects[secondPart] != null) {
						 		Physics.IgnoreCollision(bulletObjects[firstPart].collider, bulletObjects[secondPart].collider);
						 	}
						}
					}
				}  
			}
        }
    }
    
    /// <summary>
    /// Spawns playerBulletToSpawn at createPosition facing tempVector, all set by the caller, and
    /// leaves its BulletScript in ptrScriptBullet for the caller to change. A randomBulletSpeed of
    /// 0.4 gives 0.8 to 1.2 times the prefab speed, and the muzzle flash turns on for 0.05 s.
    /// </summary>
    void CreateBullet () {
		objBullet = (GameObject)Instantiate(playerBulletToSpawn, createPosition, Quaternion.LookRotation(tempVector));
		ptrScriptBullet = (BulletScript)objBullet.GetComponent(typeof(BulletScript));
		// randomBulletSpeed spreads the speed that much either way in total
		ptrScriptBullet.speed *= 1 + (Random.value * randomBulletSpeed - randomBulletSpeed * 0.5f);
		if (muzzleFlashLight != null) {
			muzzleFlashLight.active = true;
			muzzleFlashTimeOn = 0.05f;
		}
    }
    
    /// <summary>
    /// Both contact callbacks run CheckCollision, so its effects repeat on every physics step while
    /// the objects touch.
    /// </summary>
    void OnCollisionStay (Collision Other) {
        CheckCollision (Other.gameObject);
    }
    
    void OnCollisionEnter (Collision Other) {
        CheckCollision (Other.gameObject);
    }
    
    /// <summary>
    /// Handles contact. Touching characters agree on a strafe direction, gunk hurts friendlies,
    /// moving forklifts hurt characters and wear themselves down, and moving physics objects hurt
    /// enemies while the player drives.
    /// </summary>
    void CheckCollision (GameObject Other) {
        if (Other.GetComponent(typeof(AIScript)) != null && playerObject != Other.gameObject) {
		    ptrScriptAI2 = (AIScript)Other.GetComponent(typeof(AIScript));
		    // When two characters with different directions touch, an unlocked one takes the
		    // other's direction, and a locked one pushes its own onto the other; either way both
		    // end with the same value.
		    if (randomStrafeDirection != ptrScriptAI2.randomStrafeDirection) {
		        if (dontChangeDirectionState == false || ptrScriptAI2.dontChangeDirectionState == true) {
		            randomStrafeDirection = ptrScriptAI2.randomStrafeDirection;
		            dontChangeDirectionState = true;
		        } else {
		            ptrScriptAI2.randomStrafeDirection = randomStrafeDirection;
		        }
		        randomStrafeDirection = ptrScriptAI2.randomStrafeDirection;
		    }
		}
		
        // Gunk costs a friendly 30 health, and the gunk's own health is set to 0.
        if (Other.GetComponent(typeof(AlienGunkScript)) != null
        && isFriendly == true) {
			health -= 30;
			ptrScriptAlienGunk = (AlienGunkScript)Other.GetComponent(typeof(AlienGunkScript));
			ptrScriptAlienGunk.health = 0;
		}
			
        // This applies only to forklifts with isDynamicCar set, and only for characters other than
        // the player. Above 1 unit a second, non-player friendlies lose 260 health a second and
        // enemies 200, and the forklift loses 20 a second, or 5 when slower. Shared timers, pushed
        // 0.3 s on by each hit, space out the sounds.
        if (Other.GetComponent(typeof(ForkLiftScript)) != null
        && thisIsPlayer == false) {
            ForkLiftScript ptrScriptForkLift = (ForkLiftScript)Other.GetComponent(typeof(ForkLiftScript));
			if (ptrScriptForkLift.isDynamicCar == true) {
				tempVector = Other.rigidbody.GetPointVelocity(Other.transform.position);
				if (tempVector.magnitude > 1) {
					if (isFriendly == true) {
			        	Instantiate(ptrScriptVariable.parPlayerHit, 
							new Vector3(transform.position.x, -0.3f, transform.position.z), 
							Quaternion.identity);
						if (thisIsPlayer == false) {
							health -= 260 * Time.deltaTime;
						} else {
							health -= 100 * Time.deltaTime;
						}
						if (ptrScriptVariable.timeSinceLastForkliftFriendlyHit <= 0) {
							Instantiate(ptrScriptVariable.sndHitPlayer, Vector3.zero, Quaternion.identity);
							ptrScriptVariable.timeSinceLastForkliftFriendlyHit += 0.3f;
						}
					} else {
						health -= 200 * Time.deltaTime;
						if (ptrScriptVariable.timeSinceLastForkliftEnemyHit <= 0) {
							Instantiate(ptrScriptVariable.sndHitAlien, Vector3.zero, Quaternion.identity);
							ptrScriptVariable.timeSinceLastForkliftEnemyHit += 0.3f;
						}
					}
					// An enemy that dies from this contact counts as a forklift kill.
					if (isFriendly == false && health <= 0) {
						ptrScriptVariable.statForkLiftKillCount++;
					}
					ptrScriptForkLift.health -= 20 * Time.deltaTime;
				} else {
					ptrScriptForkLift.health -= 5 * Time.deltaTime;
				}
			}
            // Forklift contact skips the physics object check below.
            return;
        }
			
        // While the player drives a forklift, a physics object moving faster than 1 unit a second
        // takes 10 health from an enemy on each contact call.
        if (Other.GetComponent(typeof(PhysicsObjectScript)) != null
        && isFriendly == false && ptrScriptAIplayer.objForkLift != null) {
			tempVector = Other.rigidbody.GetPointVelocity(Other.transform.position);
			if (tempVector.magnitude > 1) {
	            health -= 10;
			}
        }
    }
}
