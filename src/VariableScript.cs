/*
 * Holds the shared state for one game scene as public fields that other scripts read and write:
 * settings, prefab, sound, texture and skin references, counters, lifetime stats and the on-screen
 * strings. Awake translates the strings, applies the trapped-mode setup, finds the player's
 * AIScript, loads lifetime stats from PlayerPrefs and evaluates awards. Start then pre-levels the
 * player's weapons. Each frame, Update counts down timers, handles leaving a completed mission,
 * re-checks awards, performs a requested save, tints the lights by player health and damage, and
 * copies spawn points and spawn rules from the current room. SaveGame stores no award flags, so
 * checkAwards re-derives them from the saved stats each session.
 */
using UnityEngine;
using System; 

public class VariableScript : MonoBehaviour{
	
	/// <summary>
	/// Read only once, by FindLanguage during Awake, so it must hold its value before the scene
	/// starts; changing it later does not re-translate any string.
	/// </summary>
	public bool isSpanish = false;
	
	public int gameTypeID = 0; // 0 normal, 1 trapped
	
	/// <summary>
	/// Awake compares gameTypeID against this value, and on a match owns and pre-levels every
	/// weapon and turns on dead-end survival. checkAwards skips all award checks for any gameTypeID
	/// other than 0, so trapped games never unlock awards.
	/// </summary>
	public int typeIDtrapped = 1;
	
	public bool levelUpWithCratesState = false;
	
	// SAVE SCORES
	
	public bool saveGameState = false;
	
	public bool isSurvivalDeadEndMode = false;
	
	public float isMissionRescueMode = 4;
	public float isMissionExtractMode = 5;
	public float isMissionExterminateMode = 6;
	
	// HIGH SCORES
	public float gameMode = 0;
	public string highScoreURL;
	public string highScoreList;
	public string lastStoredName = null;
	public float lastStoredScore = 0;
	public string highScoreName = "type your name here";
	public int highScoreToSubmit = 0;
	public float currentScore = 0;
	public float highestScore = 0;
	public float postScoreState = 0;
	public float getScoreState = 0;
	public bool submitScoreSuccessful = false;
	
	public bool gameStartState = false;
	
	public float musicVolume = 1;
	
	// ENEMIES
	public float totalEnemyKills = 0;
	public float totalEnemySmallKills = 0;
	public float roundEnemyKills = 0;
	public float friendliesAlive = 0;
	public float survivorsRemaining = 0f;
	public float civilliansSaved = 0f;
	public float civilliansInPlay = 0f;
	public float civilliansToRescueGoal = 10f;
	
	public bool alienSpawnState = false;
	public bool hordeSpawnState = false;
	
	public float enemyCount = 0;
	public float enemyHatcherCount = 0;
	public float enemyCountMax = 50;
	/// <summary>
	/// Start overwrites this with whatever enemyCountMax holds at that moment, so it records the
	/// configured starting maximum rather than this initializer.
	/// </summary>
	public float enemyCountMaxStart = 50;
	public float enemyCountMaxCap = 50;
	public float enemyRemoveDistance = 35;
	
	public bool isSurvivalMode = false;
	
	// LIGHT
	public Color ambientNormal;
	/// <summary>
	/// Target colour of the health tint in Update, and forced as the ambient colour on every frame
	/// while Time.timeScale is 0.
	/// </summary>
	public Color ambientDeath;
	/// <summary>
	/// Blended over both the ambient and the directional light colour by
	/// damageAmbientIntensityReal, so it acts as the damage flash colour for both lights.
	/// </summary>
	public Color ambientDamage;
	/// <summary>
	/// Update only lowers this value, by 5 per second, and holds it at 0. A value of 1 fades out in
	/// 0.2 seconds, so a flash shows only when something raises the value.
	/// </summary>
	public float damageAmbientIntensity = 0;
	/// <summary>
	/// Smoothed copy that chases damageAmbientIntensity at rate Time.deltaTime * 15, and is the
	/// factor actually used to blend in the damage colour.
	/// </summary>
	public float damageAmbientIntensityReal = 0;
	private float tempColor = 0;
	
	public Color directionalNormal;
	public Color directionalDeath;
	public float lightRange = 3;
	public float lightIntensity = 1.4f;
	
	public float cameraShake = 0;
	public float cameraShakeReal = 0;
	public float cameraShakeAngle = 0;
	
	public GameObject objPlayerBullet;
	public GameObject objPlayerBulletMachineGun;
	public GameObject objPlayerBulletFlameThrower;
	public GameObject objPlayerBulletFlameThrower2;
	public GameObject objPlayerBulletShortBurst;
	public GameObject objPlayerBulletSniper;
	public GameObject objPlayerBulletShotgun;
	public GameObject objPlayerBulletMortar;
	public GameObject objRemoteExplosive;
	public GameObject objGrenade;
	public GameObject objBulletSteam;
	public GameObject objBulletPush;
	public GameObject objPlayerDamageTrigger;
	public GameObject objPlayerDamageTriggerLarge;
	public GameObject objAlienEggTimed;
	public GameObject objAlienGunkGroup;
	
	public GameObject objDirectionalLight;
	public GameObject objPointLight;
	
	public GameObject objForkLiftDestroyed;
	
	public GameObject objPickupWeaponMachineGun;
	public GameObject objPickupWeaponShotgun;
	public GameObject objPickupWeaponFlameThrower;
	public GameObject objPickupWeaponSniper;
	public GameObject objPickupWeaponHealth;
	
	public GameObject objFriendlyMachineGun;
	public GameObject objFriendlyShotgun;
	public GameObject objFriendlySniper;
	
	public GameObject objTurret;
	
	public GameObject objCivillian;
	public GameObject objCivillianSafeZone;
	
	// New Ammo Crates
	public GameObject ammoCollectShortBurst;
	public GameObject ammoCollectRifle;
	public GameObject ammoCollectShotgun;
	public GameObject ammoCollectSniper;
	
	
	public GameObject objSpawnAlienInEgg;
	
	// PARTICLES
	public GameObject parAlienHit;
	public GameObject parAlienExplode;
	public GameObject parAlienHitSmall;
	public GameObject parAlienExplodeSmall;
	public GameObject parPlayerHit;
	public GameObject parPlayerExplode;
	public GameObject parAlienHitLarge;
	public GameObject parAlienExplodeLarge;
	public GameObject parAlienHitBlue;
	public GameObject parAlienExplodeBlue;
	public GameObject parBulletMiss;
	public GameObject parBulletShell;
	public GameObject parMortarExplode;
	public GameObject parMortarExplodeSmall;
	public GameObject parExplodeForkLift;
	
	public Material matLightBlinkRed;
	public Material[] matWeapons = new Material[4];
	
	public int matAlienGunkArraySize = 2;
	public Material[] matAlienGunkArray = new Material[2];
	
	public GameObject objCurrentRoom;
	
	public float currentRoomID;
	/// <summary>
	/// Reset to 1 at the start of every room step in Update and replaced by the room's
	/// roomDifficulty only when objCurrentRoom is set. With no current room it stays 1.
	/// </summary>
	public float currentRoomDifficulty;
	/// <summary>
	/// Fetched again from objCurrentRoom on every frame, so switching objCurrentRoom takes effect
	/// on the next Update.
	/// </summary>
	RoomScript ptrScriptRoom;
	
	/// <summary>
	/// The copy loop in Update indexes these three arrays from 0 to 16, so they must keep at least
	/// 17 elements. The matching RoomScript arrays read there must also have at least 17.
	/// </summary>
	public GameObject[] objSpawnPositions = new GameObject[17];
	public GameObject[] objCrateSpawnPositions = new GameObject[17];
	public GameObject[] objCivillianSpawnPositions = new GameObject[17];
	
	/// <summary>
	/// Shared loop counter for the loops in Start and Update; neither loop relies on its value from
	/// an earlier call.
	/// </summary>
	int i = 0;
	
	public bool gameFreezeState = false;
	
	public float money = 0;
	public float totalMoney = 0;
	
	public bool missionComplete = false;
	
	public float timeSpawning = 0;
	
	/// <summary>
	/// checkAwards copies this into statHighestLevel whenever it is at least as large.
	/// levelUpWeapons adds extra ammo from 20 upward, and from 30 upward for the semi-auto rifle.
	/// </summary>
	public float survivalLevelDifficulty = 1;
	public int spawnCivs = 0;
	
	public bool machineGunPurchased = false;
	public bool shotgunPurchased = false;
	public bool flameThrowerPurchased = false;
	public bool sniperPurchased = false;

	/// <summary>
	/// Start calls levelUpWeapons one time fewer than this value, so 0 and 1 both add no levels,
	/// and trapped mode's 5 gives four calls.
	/// </summary>
	public int allWeaponsInitialLevel = 0;

	public float semiAutoRifleClipSizeLevel = 0;
	public float semiAutoRifleReloadLevel = 0;
	public float semiAutoRifleDamageLevel = 0;

	public float machineGunClipSizeLevel = 0;
	public float machineGunDamageLevel = 0;
	public float machineGunReloadLevel = 0;
	public float machineGunMaximumAmmoLevel = 0;
	
	public float shotGunClipSizeLevel = 0;
	public float shotGunBulletCountLevel = 0;
	public float shotGunReloadLevel = 0;
	public float shotGunMaximumAmmoLevel = 0;
	
	public float sniperClipSizeLevel = 0;
	public float sniperDamageLevel = 0;
	public float sniperReloadLevel = 0;
	public float sniperMaximumAmmoLevel = 0;
	
	public float flameThrowerDamageLevel = 0;
	public float flameThrowerMaximumAmmoLevel = 0;
	
	// Textures
	public Texture texStaminaBar;
	public Texture texHealthBar;
	public Texture texHealthBarRed;
	public Texture texRadarRed;
	public Texture texRadarGreen;
	public Texture texRadarBlue;
	public Texture texRadarYellow;
	public float radarDotWidth = 30f;
	public Texture UIhealth;
	public Texture UIscore;
	public Texture UImusic;
	
	public Texture texWeaponSemiAuto;
	public Texture texWeaponMachineGun;
	public Texture texWeaponSniper;
	public Texture texWeaponShotgun;
	public Texture texWeaponFlameThrower;
	public Texture texWeaponLandMine;
	public Texture texWeaponRemoteMine;
	public Texture texWeaponMortar;
	public Texture texInfinity;
	public Texture texSlider;
	
	
	public Texture texGUIback;
	public Texture texGUIstart;
	public Texture texMouseCursor;
	
	public GUISkin guiSkinNormal;
	public GUISkin guiSkinScore;
	public GUISkin guiSkinMenu;
	public GUISkin guiSkinMenuRed;
	public GUISkin guiSkinMenuRed2;
	public GUISkin guiSkinMenuWhite;
	public GUISkin guiSkinMenuYellow;
	public GUISkin guiSkinMenuBlue;
	public GUISkin guiSkinMenuFont16;
	public GUISkin guiSkinMenuFont20;
	public GUISkin guiSkinMenuFont20Red;
	public GUISkin guiSkinMenuFont28;
	
	// AWARDS
	public bool awardHealth = false;
	public bool awardAdvancedSemiAuto = false;
	public bool awardUnlimited = false;
	public bool awardExtraForkLift = false;
	
	public bool awardFlameThrower = false;
	public bool awardMachineGun = false;
	public bool awardSniper = false;
	public bool awardShotgun = false;
	
	public bool awardLandMines = false;
	public bool awardMortar = false;
	public bool awardRemoteMines = false;
	
	public bool awardStamina = false;
	
	// STATS
	public float statHighestLevel = 0;
	public float statForkLiftKillCount = 0;
	public float statGrandTotalEnemyKills = 0;
	public float statGrandTotalSteamKills = 0;
	public float statGrandTotalHatcherKills = 0;
	public float statGrandTotalStrongKills = 0;
	public float statGrandTotalEggKills = 0;
	public float statLargestSingleExplosionKills = 0;
	public float statGrandTotalStrongSteamKills = 0;
	
	/// <summary>
	/// PlayerPrefs keys for the saved stats, score and volume. Renaming a key makes the next
	/// LoadGame read 0 for that value, because PlayerPrefs.GetInt returns its default when the key
	/// is unknown.
	/// </summary>
	public string saveStatHighestLevel = "AlienTopDown001A";
	public string saveForkLiftKillCount = "AlienTopDown001B";
	public string saveGrandTotalEnemyKills = "AlienTopDown001C";
	public string saveGrandTotalSteamKills = "AlienTopDown001D";
	public string saveGrandTotalHatcherKills = "AlienTopDown001E";
	public string saveGrandTotalStrongKills = "AlienTopDown001F";
	public string saveGrandTotalEggKills = "AlienTopDown001G";
	public string saveLargestSingleExplosionKills = "AlienTopDown001H";
	public string saveGrandTotalStrongSteamKills = "AlienTopDown001I";
	public string saveHighestScore = "AlienTopDown001J";
	public string saveVolume = "AlienTopDown001K";
	
	/// <summary>
	/// Save throttle in seconds. SaveGame sets it to 2 and does nothing while it is above 0. Only
	/// checkAwards counts it down, once per call.
	/// </summary>
	private float timeSinceLastSave = 0;
	
	private GameObject playerObject;
	/// <summary>
	/// Set once in Awake. checkAwards and levelUpWeapons use it without a null check, while Update
	/// treats a null reference as full damage tint.
	/// </summary>
	private AIScript ptrScriptAIplayer;
	
	/// <summary>
	/// Scratch value reused by Update for the health fraction and by levelUpWeapons for the current
	/// reload level.
	/// </summary>
	private float tempValue = 0;
	private float tempValue2 = 0;
	
	/// <summary>
	/// Blend between normal colours (0) and death colours (1). Update eases it toward the fraction
	/// of health the player is missing.
	/// </summary>
	private float colorValueAmbientTo = 0;
	
	
	public GameObject sndWeaponMachineGunFire;
	public GameObject sndWeaponSemiAutoFire;
	public GameObject sndWeaponSniperFire;
	public GameObject sndWeaponShotgunFire;
	public GameObject sndWeaponReload;
	public GameObject sndWeaponReloadShotgun;
	public GameObject sndWeaponReloadComplete;
	public GameObject sndWeaponAlienMelee;
	public GameObject sndWeaponAlienMeleeStrong;
	public GameObject sndExplosion;
	
	public GameObject sndPlayerFootStep;
	public GameObject sndPlayerFootStepLoud;
	public GameObject sndPlayerHeartBeat;
	
	public GameObject sndHitAlien;
	public GameObject sndHitAlienStrong;
	public GameObject sndHitAlienFlameThrower;
	
	public GameObject sndHitPlayer;
	public GameObject sndHitPlayerStrong;
	
	public GameObject sndHitBullet;
	public GameObject sndHitBulletMetal;
	
	public GameObject sndDeathAlien;
	public GameObject sndDeathAlienStrong;
	
	public GameObject sndEffectCratePickup;
	public GameObject sndGruntAlienLarge;
	public GameObject sndGruntAlienHatcher;
	public GameObject sndChopper;
	public GameObject sndAlienLayAnEgg;
	
	public GameObject sndAwardUnlock;
	public GameObject sndYes;
	public GameObject sndCoin;
	
	public float soundCount = 0f;
	
	/// <summary>
	/// These three countdowns only go down in this script: Update lowers them by the frame time and
	/// holds them at 0.
	/// </summary>
	public float timeSinceLastFlameSound = 0f;
	public float timeSinceLastForkliftFriendlyHit = 0;
	public float timeSinceLastForkliftEnemyHit = 0;
	
	/// <summary>
	/// checkAwards sets this to 10, and GUIawardText to the announcement, each time an award
	/// unlocks during live play.
	/// </summary>
	public float GUIawardTextState = 0;
	public string GUIawardText;
	
	public float GUIweaponDropState = 0;
	
	public string GUIweaponLevelText;
	public float GUIweaponLevelTextState = 0;
	
	public float GUIkillHatcherState = 0;
	public float GUIkillHatcherNoMoreState = 0;
	public float GUIweaponDropDisplayState = 0;
	public float GUIweaponNoMoreDisplayState = 0;
	
	
	public bool isPirated = false;
	
	// TEXTS
	public string strTxtAGameBy = "A game by Alex Morgan and Sam Rivera";
	/// <summary>
	/// English defaults. FindLanguage overwrites these and the strings below during Awake when
	/// isSpanish is set, so a string added here stays English unless FindLanguage also assigns it.
	/// </summary>
	public string strTxtStart = "Start";
	public string strTxtCredits = "Credits";
	public string strTxtAwards = "Awards";
	public string strTxtHighScores = "High Scores";
	public string strTxtNewGame = "New Game";
	public string strTxtStats = "Stats";
	public string strTxtProgramming = "Programming";
	public string strTxtArtwork = "Artwork";
	public string strTxtGameDesign = "Game Design";
	public string strTxtMusic = "Music";
	
	public string strTxtHatcherAliensKilled = "Hatcher Aliens Killed";
	public string strTxtStrongAliensKilled = "Strong Aliens Killed";
	public string strTxtEggsKilled = "Eggs Killed";
	public string strTxtWaterKills = "Water Kills";
	public string strTxtTotalAliensKilled = "Total Aliens Killed";
	public string strTxtForkLiftKills = "Fork Lift Kills";
	public string strTxtLargestExplosionKills = "Largest Explosion Kills";
	public string strTxtHighestScore = "Highest Score";
	public string strTxtStrongAlienWaterKills = "Strong Alien Water Kills";
	
	public string strTxtUnachieved = "Unachieved";
	public string strTxtAchieved = "Achieved";
	public string strTxtOf = "of";
	
	public string strTxtKill8HatcherAliens = "Kill 8 Hatcher Aliens";
	public string strTxtBeginMachineGun = "Achieved - Begin game with Machine Gun";
	
	public string strTxtKill30StrongAliens = "Kill 30 Strong Aliens";
	public string strTxtBeginShotgun = "Achieved - Begin game with a Shotgun";
	
	public string strTxtShootHatcherEggs = "Shoot 50 hatcher eggs before they hatch";
	public string strTxtBeginSniperRifle = "Achieved - Begin the game with a Sniper Rifle";
	
	public string strTxtKill100Water = "Kill 100 aliens with water or steam";
	public string strTxtBeginFlameThrower = "Achieved - Begin the game with a Flame Thrower";
	
	public string strTxtGrandTotal = "Have a grand total of 10,000 aliens killed";
	public string strTxtHealthDouble = "Achieved - Health packs give doubule health";
	
	public string strTxtKill200Forklift = "Kill 200 aliens by hitting them with a forklift";
	public string strTxtExtraForkLift = "Achieved - Extra Fork Lift";
	
	public string strTxtKill20Explosion = "Kill 20 aliens in 1 explosion";
	public string strTxtBeginMortar = "Achieved - Begin the game with more mortar rounds";
	
	public string strTxtKills = "kills";
	public string strTxtScore = "score";
	
	public string strTxtScore1000 = "Achieve a score of 1000 or more";
	public string strTxtBeginMines = "Achieved - Begin with mines and a better gun";
	
	public string strTxtKillStrongWater = "Kill a strong alien with water or steam";
	public string strTxtBeginLandMines = "Achieved - Begin with more land mines";
	
	public string strTxtSecretAward = "Secret Award - Achieve a score of 2500 or more";
	public string strTxtUnlimitedAmmo = "Unlimited Ammo";
	
	// Instructions
	public string strTxtInstructions = "INSTRUCTIONS";
	public string strTxtBack = "BACK";
	public string strTxtNext = "NEXT";
	public string strTxtWSAD = "WSAD to move";
	public string strTxtSHIFT = "SHIFT to sprint";
	public string strTxtLCLICK = "L CLICK TO SHOOT PRIMARY";
	public string strTxtRCLICK = "R CLICK OR SPACE TO USE SECONDARY";
	public string strTxtRToReload = "R TO RELOAD";
	public string strTxtQToSwitch = "Q TO SWITCH PRIMARY WEAPON";
	public string strTxtEToSwitch = "E TO SWITCH SECONDARY WEAPON";
	public string strTxtFToEnter = "F TO ENTER AND EXIT FORKLIFT";
	public string strTxtLEFTCTRL = "LEFT CTRL TO DETONATE REMOTE MINE";
	public string strTxtESC = "ESC TO RETURN TO THE MENU";
	public string strTxtCollectSameWeapon = "collect the same weapon more than once to upgrade it";
	public string strTxtUseYourRadarToFind = "use your radar to find";
	public string strTxtWeaponsDots = "WEAPONS (YELLOW DOTS)";
	public string strTxtHealthDots = "HEALTH (BLUE DOTS)";
	public string strTxtSpecialDots = "SPECIAL ALIENS (RED DOTS)";
	public string strTxtBegin = "BEGIN";
	
	public string strTxtPrimaryWeapons = "PRIMARY WEAPONS";
	public string strTxtSemiAuto = "SEMI-AUTO";
	public string strTxtMachineGun = "MACHINE GUN";
	public string strTxtShotgun = "SHOTGUN";
	public string strTxtSniperRifle = "SNIPER RIFLE";
	public string strTxtFlameThrower = "FLAME THROWER";
	
	public string strTxtSecondaryWeapons = "SECONDARY WEAPONS";
	public string strTxtMortar = "MORTAR";
	public string strTxtLandMines = "LAND MINES";
	public string strTxtRemoteMines = "REMOTE MINES";
	
	public string strTxtWeaponsHaveBeen = "Weapons have been dropped use your radar to locate               and   ";// leave room
	public string strTxtUseYourRadarToLocate = "Use your radar to locate and kill the hatcher alien";
	public string strTxtWeapons = "WEAPONS";
	public string strTxtHealth = "HEALTH";
	
	public string strTxtYourMachineGun = "Your Machine Gun is now Level";
	public string strTxtYourShotgun = "Your Shotgun is now Level";
	public string strTxtYourSniperRifle = "Your Sniper Rifle is now Level";
	public string strTxtYourFlameThrower = "Your Flame Thrower is now Level";
	
	// In Game Award Announcements
	public string strTxtAwardIngame10kAliensKilled = "AWARD UNLOCKED - 10,000 ALIENS KILLED";
	public string strTxtAwardIngame20Explosion = "AWARD UNLOCKED - 20 ALIENS KILLED IN ONE EXPLOSION";
	public string strTxtAwardIngame1000score = "AWARD UNLOCKED - SCORE HIGHER THAN 1000";
	public string strTxtAwardIngameStrongWater = "AWARD UNLOCKED - KILLED A STRONG ALIEN WITH WATER";
	public string strTxtAwardIngame200ForkLift = "AWARD UNLOCKED - KILLED 200 ALIENS WITH A FORKLIFT";
	public string strTxtAwardIngame50Eggs = "AWARD UNLOCKED - KILLED 50 HATCHER EGGS";
	public string strTxtAwardIngame8Hatcher = "AWARD UNLOCKED - KILLED 8 HATCHER ALIENS";
	public string strTxtAwardIngame30Strong = "AWARD UNLOCKED - KILLED 30 STRONG ALIENS";
	public string strTxtAwardIngame100Water = "AWARD UNLOCKED - KILLED 100 ALIENS WITH WATER";
	public string strTxtAwardIngame2500score = "Secret Award Unlocked - score higher than 2500 - Unlimited Ammo";
	
	// PauseMenu GUI
	public string strTxtResume = "RESUME";
	
	//MenuOverlay
	public string strTxtResumeGame = "RESUME GAME";
	public string strTxtSubmitHighScore = "SUBMIT HIGH SCORE";
	public string strTxtTypeYourName = "Type your name here           ";
	public string strTxtYourScore = "YOUR SCORE";
	public string strTxtSubmittingYourScore = "SUBMITTING YOUR SCORE";
	public string strTxtReturnToMenu = "RETURN TO MENU";
	public string strTxtScoreSubmitted = "SCORE SUBMITTED";
			
	void Awake(){
		
		// Runs first so the award check at the end of Awake already uses the translated
		// announcement text.
		FindLanguage();
		
		TestPiracy();
	
		// Trapped mode sets the initial level to 5, so Start applies four levelUpWeapons calls,
		// and marks all four weapons as purchased.
		if(gameTypeID == typeIDtrapped){
			allWeaponsInitialLevel = 5;
			
			machineGunPurchased = true;
			shotgunPurchased = true;
			flameThrowerPurchased = true;
			sniperPurchased = true;
						
			isSurvivalDeadEndMode = true;
		}
		
		// FindWithTag returns null when no object carries the Player tag, and the GetComponent
		// call on that null would throw. The scene must therefore hold a tagged player with an
		// AIScript before this runs.
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
		
		// Stats must load before checkAwards so awards earned in earlier sessions are granted
		// again. Time.timeSinceLevelLoad is normally near 0 here, so they come back silently, with
		// no sound or announcement.
		LoadGame();
		
		checkAwards();
	}
	
	void TestPiracy(){
		
	}
	
	/// <summary>
	/// Only acts when isSpanish is set; otherwise every string keeps its English default. It also
	/// replaces highScoreName, not just the strTxt strings.
	/// </summary>
	void FindLanguage(){
		
		if(isSpanish){
			strTxtAGameBy = "Un juego por Alex Morgan y Sam Rivera";
			strTxtStart = "Inicio";
			strTxtCredits = "Creditos";
			strTxtAwards = "Premios";
			strTxtHighScores = "Marcador";
			strTxtNewGame = "Nuevo Juego";
			strTxtStats = "Estadisticas";
			strTxtProgramming = "Programacion";
			strTxtArtwork = "Arte";
			strTxtGameDesign = "Direccion de juego";
			strTxtMusic = "Musica";
				
			strTxtHatcherAliensKilled = "Alienigenas oviparos destruidos";
			strTxtStrongAliensKilled = "Alienigenas fuertes destruidos";
			strTxtEggsKilled = "Ovulos destruidos";
			strTxtWaterKills = "Destruidos con agua";
			strTxtTotalAliensKilled = "Total de alienigenas destruidos";
			strTxtForkLiftKills = "Destruidos con montacargas";
			strTxtLargestExplosionKills = "Destruidos con explosiones";
			strTxtHighestScore = "Puntuacion mas alta";
			// The embedded newline splits this stats label over two lines.
			strTxtStrongAlienWaterKills = "Alienigenas fuertes destruidos \n       on agua";
			
			strTxtUnachieved = "No logrado";
			strTxtAchieved = "Logrado";
			strTxtOf = "de";
			
			strTxtKill8HatcherAliens = "Destruir 8 alienigenos oviparos";
			strTxtBeginMachineGun = "Logrado - empiezas el juego con ametralladora";
			
			strTxtKill30StrongAliens = "Destruir 30 alienigenas fuertes";
			strTxtBeginShotgun = "Logrado - empiezas el juego con escopeta";
			
			strTxtShootHatcherEggs = "Destruir 50 ovulos antes de brotar";
			strTxtBeginSniperRifle = "Logrado - empiezas el juego con rifle francotirador";
			
			strTxtKill100Water = "Destruir 100 alienigenas con agua o vapor";
			strTxtBeginFlameThrower = "Logrado - empiezas el juego con lanzallamas";
			
			strTxtGrandTotal = "Una suma total de 10,000 alienigenos destruidos";
			strTxtHealthDouble = "Logrado - paquetes de vida otorgan doble energia";
			
			strTxtKill200Forklift = "Destruir 200 alienigenos con montacargas";
			strTxtExtraForkLift = "Logrado - hay un montacargas extra";
			
			strTxtKill20Explosion = "Destruir 20 alienigenos con 1 explosion";
			strTxtBeginMortar = "Logrado-empiezas el juego con mas proyectiles de mortero";
			
			strTxtKills = "destruidos";
			strTxtScore = "puntos";
		
			strTxtScore1000 = "Lograr 1000 o mas puntos";
			strTxtBeginMines = "Logrado - empiezas el juego con minas y un arma mejor";
			
			strTxtKillStrongWater = "Destruir un alienigena fuerte con agua o vapor";
			strTxtBeginLandMines = "Logrado - empiezas el juego con mas minas";
			
			strTxtSecretAward = "Logrado - alcanzar 2500 puntos o mas";
			strTxtUnlimitedAmmo = "municiones infinitas";
			
		// Instructions
		strTxtInstructions = "Instrucciones";
		strTxtBack = "Atras";
		strTxtNext = "Adelante";
		strTxtWSAD = "WSAD para moverse";
		strTxtSHIFT = "MAYUS para correr";
		strTxtLCLICK = "CLIC IZQUIERDO dispara arma primaria";
		strTxtRCLICK = "CLIC DERECHO dispara arma secundaria";
		strTxtRToReload = "R recarga arma";
		strTxtQToSwitch = "Q cambia arma primaria";
		strTxtEToSwitch = "E cambia arma secundaria";
		strTxtFToEnter = "F subirse y bajarse del montacargas";
		strTxtLEFTCTRL = "CTRL IZQUIERDO detona mina remota";
		strTxtESC = "ESC regresa al menu principal";
		strTxtCollectSameWeapon = "recolectando la misma arma mas de una vez le da mas poder";
		strTxtUseYourRadarToFind = "Usa tu radar para encontrar";
		strTxtWeaponsDots = "ARMAS (PUNTOS AMARILLOS)";
		strTxtHealthDots = "VIDA (PUNTOS AZULES)";
		strTxtSpecialDots = "ALIENIGENAS ESPECIALES (PUNTOS ROJOS)";
		strTxtBegin = "INICIAR";
			
		strTxtPrimaryWeapons = "Armas primarias";
		strTxtSemiAuto = "SEMI-AUTO";
		strTxtMachineGun = "Ametralladora";
		strTxtShotgun = "Escopeta";
		strTxtSniperRifle = "Rifle francotirador";
		strTxtFlameThrower = "Lanzallamas";
		
		strTxtSecondaryWeapons = "Armas secundarias";
		strTxtMortar = "Mortero";
		strTxtLandMines = "Minas";
		strTxtRemoteMines = "Minas remotas";
			
		strTxtWeaponsHaveBeen = "Hay nuevas armas disponibles. Usa tu radar para localizar           y   ";// leave room
		strTxtUseYourRadarToLocate = "Usa tu radar para localizar y destruir el alienigenas oviparos";
		strTxtWeapons = "ARMAS";
		strTxtHealth = "VIDA";
			
		strTxtYourMachineGun = "Tu ametralladora ahora es nivel";
		strTxtYourShotgun = "Tu escopeta ahora es nivel";
		strTxtYourSniperRifle = "Tu rifle francotirador ahora es nivel";
		strTxtYourFlameThrower = "Tu lanzallamas ahora es nivel";
			
		// In Game Award Announcements
		strTxtAwardIngame10kAliensKilled = "Premio ganado - has destruido 10,000 alienigenos";
		strTxtAwardIngame20Explosion = "Premio ganado - destruiste 20 alienigenos con 1 explosion";
		strTxtAwardIngame1000score = "Premio ganado - has logrado los 1000 puntos";
		strTxtAwardIngameStrongWater = "Premio ganado - destruiste a un alienigena fuerte con agua";
		strTxtAwardIngame200ForkLift = "Premio ganado - has destruido 200 alienigenos con montacargas";
		strTxtAwardIngame50Eggs = "Premio ganado - has destruido 50 ovulos antes de brotar";
		strTxtAwardIngame8Hatcher = "Premio ganado - has destruido 8 alienigenos oviparos";
		strTxtAwardIngame30Strong = "Premio ganado - has destruido 30 alienigenas fuertes";
		strTxtAwardIngame100Water = "Premio ganado - has destruido 100 alienigenas con agua";
		strTxtAwardIngame2500score = "Premio secreto - alcanzar 2500 puntos o mas - municiones infinitas";
		
		// PauseMenu GUI
		strTxtResume = "Continuar";
		
		//MenuOverlay
		strTxtResumeGame = "Continuar Juego";
		strTxtSubmitHighScore = "Registrar mis puntos";
		strTxtTypeYourName = "Escribe tu nombre             ";
		// Replaced together with the prompt string, so the high score name starts as the Spanish
		// prompt instead of the English default.
		highScoreName = "Escribe tu nombre             ";
		strTxtYourScore = "Tus puntos";
		strTxtSubmittingYourScore = "Registrando tus puntos";
		strTxtReturnToMenu = "Regresar al menu";
		strTxtScoreSubmitted = "Puntos registrados";
		}
	
	}
	
	void Start () {
		
		// Sets gravity for the whole physics scene to 10 downward each time this script starts,
		// replacing any project setting.
		Physics.gravity = new Vector3(0,-10,0);
				
		// Snapshot of the maximum enemy count as configured when the scene starts.
		enemyCountMaxStart = enemyCountMax;
		
		if(allWeaponsInitialLevel > 0) {
			
			// Counts from 1, so the loop calls levelUpWeapons allWeaponsInitialLevel - 1 times.
			// For 5, i runs 1 to 4. The machine gun then ends at damage and clip level 4 and
			// reload level 2, and clipSizeRifle has grown by 48.
			i = 1;
			while(i < allWeaponsInitialLevel){
				levelUpWeapons();
				i++;
			}
		}
	}
	
	
	void SaveGame(){
		
		// A request made within 2 seconds of the last save is dropped, not deferred. Update has
		// already cleared saveGameState by then, so that request is lost.
		if(timeSinceLastSave > 0) return;
		
		timeSinceLastSave = 2;
		
		// Stats are floats but are stored as ints, so any fraction is cut off: 12.7 is saved and
		// later loads as 12.
		PlayerPrefs.SetInt(saveStatHighestLevel, (int)(statHighestLevel));
		PlayerPrefs.SetInt(saveForkLiftKillCount, (int)(statForkLiftKillCount));
		PlayerPrefs.SetInt(saveGrandTotalEnemyKills, (int)(statGrandTotalEnemyKills));
		PlayerPrefs.SetInt(saveGrandTotalSteamKills, (int)(statGrandTotalSteamKills));
		PlayerPrefs.SetInt(saveGrandTotalHatcherKills, (int)(statGrandTotalHatcherKills));
		PlayerPrefs.SetInt(saveGrandTotalStrongKills, (int)(statGrandTotalStrongKills));
		PlayerPrefs.SetInt(saveGrandTotalEggKills, (int)(statGrandTotalEggKills));
		PlayerPrefs.SetInt(saveLargestSingleExplosionKills, (int)(statLargestSingleExplosionKills));
		PlayerPrefs.SetInt(saveGrandTotalStrongSteamKills, (int)(statGrandTotalStrongSteamKills));
		PlayerPrefs.SetInt(saveHighestScore, (int)(highestScore));
		// Volume is stored as a whole percentage: 0.75 saves as 75, and 0.755 also saves as 75.
		// LoadGame multiplies it back by 0.01.
		PlayerPrefs.SetInt(saveVolume, (int)(musicVolume * 100f));
		
		
	}
	
	
	void LoadGame(){
		
		// Keys that were never saved return 0, so a first run starts every stat, and the best
		// score, at 0.
		statHighestLevel = PlayerPrefs.GetInt(saveStatHighestLevel);
		statForkLiftKillCount = PlayerPrefs.GetInt(saveForkLiftKillCount);
		statGrandTotalEnemyKills = PlayerPrefs.GetInt(saveGrandTotalEnemyKills);
		statGrandTotalSteamKills = PlayerPrefs.GetInt(saveGrandTotalSteamKills);
		statGrandTotalHatcherKills = PlayerPrefs.GetInt(saveGrandTotalHatcherKills);
		statGrandTotalStrongKills = PlayerPrefs.GetInt(saveGrandTotalStrongKills);
		statGrandTotalEggKills = PlayerPrefs.GetInt(saveGrandTotalEggKills);
		statLargestSingleExplosionKills = PlayerPrefs.GetInt(saveLargestSingleExplosionKills);
		statGrandTotalStrongSteamKills = PlayerPrefs.GetInt(saveGrandTotalStrongSteamKills);
		highestScore = PlayerPrefs.GetInt(saveHighestScore);
		
		// Defaults to 0 percent, the slider's top, so sounds play at full volume when nothing has
		// been saved yet.
		musicVolume = PlayerPrefs.GetInt(saveVolume, 0) * 0.01f;
		
	}
	
	
	
	
	
	void Update(){
		
		// Each countdown drops by the frame time and never goes below 0.
		timeSinceLastFlameSound = Mathf.Max(timeSinceLastFlameSound - Time.deltaTime, 0);
		timeSinceLastForkliftFriendlyHit = Mathf.Max(timeSinceLastForkliftFriendlyHit - Time.deltaTime, 0);
		timeSinceLastForkliftEnemyHit = Mathf.Max(timeSinceLastForkliftEnemyHit - Time.deltaTime, 0);
		
		if(missionComplete){
			
			// Only while a mission is complete does Escape load scene 0, the first scene in the
			// build list.
			if(Input.GetKeyDown("escape")){
				Application.LoadLevel(0);
			}
			
		}
		
		
		// Runs every frame, which also counts down the save throttle, because checkAwards is the
		// only place that lowers it.
		checkAwards();
		
		if(saveGameState){
			// Cleared before SaveGame runs, so the flag acts as a one-shot request even when the
			// throttle skips the save.
			saveGameState = false;
			SaveGame();
		}
		
		currentRoomDifficulty = 1;
		
		if(ptrScriptAIplayer != null){
			tempValue = 0;
			if(ptrScriptAIplayer.health < 1000f){
			// Fraction of health missing, measured against 1000: health 250 gives 0.75. Health of
			// 1000 or more leaves 0, and negative health is clamped to 1.
			tempValue = Mathf.Clamp(1 - ptrScriptAIplayer.health/1000f, 0, 1);
			}
			
		}else{
			
			// With no player script the light goes to the full death tint.
			tempValue = 1;
			
		}
		// Eases toward the target rather than jumping to it: at 60 frames per second, each frame
		// closes about 2 percent (1.2 / 60) of the remaining gap.
		colorValueAmbientTo = Mathf.Lerp( colorValueAmbientTo, tempValue, Time.deltaTime * 1.2f );
		
		damageAmbientIntensity = Mathf.Max(damageAmbientIntensity - Time.deltaTime*5, 0);
		damageAmbientIntensityReal = Mathf.Lerp(damageAmbientIntensityReal, damageAmbientIntensity, Time.deltaTime*15);
		
		RenderSettings.ambientLight = Color.Lerp(ambientNormal, ambientDeath, colorValueAmbientTo);
		// Layers the damage flash over the health tint: with damageAmbientIntensityReal at 0.5,
		// the result sits halfway between the health-tinted colour and ambientDamage.
		RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, ambientDamage, damageAmbientIntensityReal);
		
		objDirectionalLight.light.color = Color.Lerp(directionalNormal, directionalDeath, colorValueAmbientTo);// (from, to, t)
		// Same two-step blend as the ambient light, but starting from the directional light's own
		// normal and death colours.
		objDirectionalLight.light.color = Color.Lerp(objDirectionalLight.light.color, ambientDamage, damageAmbientIntensityReal);
		
		// While the game is paused, the death colours replace both tints and the point light is
		// switched off, overriding the blends above for this frame.
		if(Time.timeScale == 0){
			RenderSettings.ambientLight = ambientDeath;
			objDirectionalLight.light.color = directionalDeath;
			if(objPointLight != null) objPointLight.light.intensity = 0;
			
		}else{
			
			// Restored to 0.4 on every unpaused frame, replacing any intensity set elsewhere.
			if(objPointLight != null) objPointLight.light.intensity = 0.4f;
		}
		
		if(objCurrentRoom != null){
			ptrScriptRoom = (RoomScript)objCurrentRoom.GetComponent( typeof(RoomScript));
			
			currentRoomDifficulty = ptrScriptRoom.roomDifficulty;
			
			if(isSurvivalMode){
				// Survival mode always allows alien spawns and leaves hordeSpawnState untouched.
				alienSpawnState = true;
			}else{
				// defaults
				alienSpawnState = true;
				hordeSpawnState = true;
				
				// Outside survival, a room with difficulty 0 turns off both alien and horde
				// spawning.
				if(currentRoomDifficulty == 0){
					alienSpawnState = false;
					hordeSpawnState = false;
				}
			}
			
			for(i = 0; i < 17; i++){
				// A slot is copied only when the room defines a spawn position there; the crate
				// and civilian entries are copied along with it, even if they are null. Slots the
				// room leaves empty keep objects from an earlier room.
				if(ptrScriptRoom.objRoomSpawnPositions[i] != null){
					objSpawnPositions[i] = ptrScriptRoom.objRoomSpawnPositions[i];
					objCrateSpawnPositions[i] = ptrScriptRoom.objCrateWeaponSpawnPositions[i];
					objCivillianSpawnPositions[i] = ptrScriptRoom.objCivillianSpawnPositions[i];
				}
			}
								}		
							}
	
	
	
							void checkAwards(){
								
								// Since checkAwards is called from Awake and then from every
								// Update, the throttle drops by one frame time per frame.
								timeSinceLastSave = Mathf.Max(timeSinceLastSave - Time.deltaTime, 0);
								
								if(survivalLevelDifficulty >= statHighestLevel){
									// Uses >=, so an equal level also writes back; the record
									// therefore never decreases.
									statHighestLevel = survivalLevelDifficulty;
								}
								
								if(currentScore > highestScore){
									// The best score rises as soon as currentScore passes it, and
									// is persisted by the next SaveGame that is not throttled.
									highestScore = currentScore;
								}
								
								// Non-normal game types still record the best level and score
								// above, but never unlock awards.
								if(gameTypeID != 0) return;
								
								// Health
								if(awardHealth == false){
									// Each award block follows one pattern: test the stat,
									// announce only during live play, request a save, then set the
									// flag. The flag makes each block fire at most once per
									// session.
									if(statGrandTotalEnemyKills >= 10000){
										// No sound or text is shown while paused or during the
										// first second after the level loads, which covers the
										// silent re-grant from Awake.
										if(Time.timeScale > 0	&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame10kAliensKilled;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										// This save may be skipped by the 2 second throttle; the
										// award flag is set regardless.
										SaveGame();
										awardHealth = true;
									}
								}
								
								// Mortar
								if(awardMortar == false){
									if(statLargestSingleExplosionKills >= 20){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame20Explosion;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										SaveGame();
										awardMortar = true;
										// Sets the mortar count to 15 rather than adding to it,
										// and does so in every session where this award is
										// granted, including at load through Awake.
										ptrScriptAIplayer.mineMortarRemaining = 15;
									}
								}
								
								// Remote
								if(awardRemoteMines == false){
									// One score threshold unlocks two awards: remote mines and the
									// advanced semi-auto.
									if(highestScore >= 1000){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame1000score;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardRemoteMines = true;
										awardAdvancedSemiAuto = true;
										// Gives 10 remote mines, overwriting the current count.
										ptrScriptAIplayer.mineRemoteRemaining = 10;
									}
								}
								
								// Unlimited
								if(awardUnlimited == false){
									// A score that jumps past 2500 in one frame also passes 1000.
									// This block then runs after the 1000 block in the same call,
									// so its announcement text replaces that one.
									if(highestScore >= 2500){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame2500score;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardUnlimited = true;
									}
								}
								
								// Land mines
								if(awardLandMines == false){
									if(statGrandTotalStrongSteamKills >= 1){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngameStrongWater;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										SaveGame();
										awardLandMines = true;
										// Gives 25 land mines, overwriting the current count.
										ptrScriptAIplayer.mineGrenadeRemaining = 25;
									}
								}
								
								// Fork lift
								if(awardExtraForkLift == false){
									if(statForkLiftKillCount >= 200){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame200ForkLift;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardExtraForkLift = true;
									}
								}
								
								// Egg kills
								if(awardSniper == false){
									// Egg kills grant awardSniper; likewise hatcher kills grant
									// awardMachineGun, strong kills grant awardShotgun and steam
									// kills grant awardFlameThrower.
									if(statGrandTotalEggKills >= 50){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame50Eggs;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardSniper = true;
									}
								}
								
								// Hatcher Kills
								if(awardMachineGun == false){
									if(statGrandTotalHatcherKills >= 8){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState =	 10;
											GUIawardText = strTxtAwardIngame8Hatcher;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardMachineGun = true;
									}
								}
								
								// Strong kills
								if(awardShotgun == false){
									if(statGrandTotalStrongKills >= 30){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState = 10;
											GUIawardText = strTxtAwardIngame30Strong;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardShotgun = true;
									}
								}
								// Water kills
								
								if(awardFlameThrower == false){
									if(statGrandTotalSteamKills >= 100){
										if(Time.timeScale > 0		&& Time.timeSinceLevelLoad > 1){
											Instantiate(sndCoin, Vector3.zero, Quaternion.identity);
											GUIawardTextState =	 10;
											GUIawardText = strTxtAwardIngame100Water;
											Instantiate(sndAwardUnlock, Vector3.zero, Quaternion.identity);
										}
										
										SaveGame();
										awardFlameThrower = true;
									}
								}
							}
							
							
							void levelUpWeapons() {
								
								// semi auto
								ptrScriptAIplayer.clipSizeRifleRemaining += 500;
								
								// survival gets more ammo automatically
								if(survivalLevelDifficulty >= 30){
									// For example, at difficulty 30 this adds (30 - 20) * 500 =
									// 5000 before the cap below.
									ptrScriptAIplayer.clipSizeRifleRemaining	 += (int) (survivalLevelDifficulty - 20) * 500;
								}
								// Caps the semi-auto reserve, so after this call it holds at most
								// 350; starting from 0, adding 500 and capping leaves 350.
								ptrScriptAIplayer.clipSizeRifleRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeRifleRemaining, 350);
								
								
								
								// Machine gun
								machineGunDamageLevel++;
								
								// Each call raises the machine gun damage and clip levels by one.
								machineGunClipSizeLevel++;
								
								// Each call adds 12 to clipSizeRifle.
								ptrScriptAIplayer.clipSizeRifle += 12;
								
								tempValue = machineGunReloadLevel;
								if(tempValue < 3){
									// The reload level rises once the clip level reaches 2, 4 and
									// 6 in turn, stopping at 3. The clip level climbs by one per
									// call, so at most one reload step happens per call.
									if((tempValue == 0 && machineGunClipSizeLevel >= 2)
									   || (tempValue == 1 && machineGunClipSizeLevel >= 4)
									   || (tempValue == 2 && machineGunClipSizeLevel >= 6)
									   ){
										machineGunReloadLevel++;
									}
								}
								
								
								
								// Shotgun
								ptrScriptAIplayer.clipSizeShotgunRemaining += 200;
								if(survivalLevelDifficulty >= 20){
									// For example, at difficulty 25 this adds (25 - 20) * 200 =
									// 1000 before the cap.
									ptrScriptAIplayer.clipSizeShotgunRemaining	 += (int) (survivalLevelDifficulty - 20) * 200;
								}
								// Caps the shotgun reserve, so after this call it holds at most
								// 150.
								ptrScriptAIplayer.clipSizeShotgunRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeShotgunRemaining, 150);
								
								
								shotGunClipSizeLevel++;
								// Each call adds 2 to the shotgun clip.
								ptrScriptAIplayer.clipSizeShotgun += 2;
								
								if((shotGunClipSizeLevel)/(shotGunClipSizeLevel) == (int)((shotGunClipSizeLevel)/(shotGunClipSizeLevel))){
									shotGunBulletCountLevel++;
								}
								
								tempValue = shotGunReloadLevel;
								tempValue2 = shotGunClipSizeLevel;
								
								if(tempValue < 3){
									// The shotgun reload level rises at clip levels 2, 4 and 6,
									// and the outer check stops it at 3.
									if((tempValue == 0 && tempValue2 >= 2)
									   || (tempValue == 1 && tempValue2 >= 4)
									   || (tempValue == 2 && tempValue2 >= 6)
									   || (tempValue == 3 && tempValue2 >= 8)){
										shotGunReloadLevel++;
									}
								}
								
								
								// Sniper
								ptrScriptAIplayer.clipSizeSniperRemaining += 150;
								if(survivalLevelDifficulty >= 20){
									// Adds 150 per difficulty step above 20 before the cap below.
									ptrScriptAIplayer.clipSizeSniperRemaining	 += (int) (survivalLevelDifficulty - 20) * 150;
								}
								// Caps the sniper reserve, so after this call it holds at most
								// 120.
								ptrScriptAIplayer.clipSizeSniperRemaining = Mathf.Min(ptrScriptAIplayer.clipSizeSniperRemaining, 120);
								
								
								sniperDamageLevel++;
								sniperClipSizeLevel++;
								// Each call raises the sniper damage and clip levels by one and
								// adds 2 to its clip.
								ptrScriptAIplayer.clipSizeSniper += 2;
								
								tempValue = sniperReloadLevel;
								if(tempValue < 3){
									// The sniper reload level rises at clip levels 2, 3 and 5, and
									// the outer check stops it at 3.
									if((tempValue == 0 && sniperClipSizeLevel >= 2)
									   || (tempValue == 1 && sniperClipSizeLevel >= 3)
									   || (tempValue == 2 && sniperClipSizeLevel >= 5)
									   || (tempValue == 3 && sniperClipSizeLevel >= 6)
									   || (tempValue == 4 && sniperClipSizeLevel >= 8)
									   ){
										sniperReloadLevel++;
									}
								}
								
								// Flame Thrower
								ptrScriptAIplayer.clipSizeFlameThrower += 3000;
								if(survivalLevelDifficulty >= 20){
									// Adds 3000 per difficulty step above 20 before the cap below.
									ptrScriptAIplayer.clipSizeFlameThrower	 += (int) (survivalLevelDifficulty - 20) * 3000;
								}
								// The cap also sets the maximum equal to the current amount: 500
								// fuel plus 3000 gives 3500, capped to 2500, so both the amount
								// and the maximum become 2500.
								ptrScriptAIplayer.clipSizeFlameThrower = Mathf.Min(ptrScriptAIplayer.clipSizeFlameThrower, 2500);
								ptrScriptAIplayer.clipSizeFlameThrowerMax = ptrScriptAIplayer.clipSizeFlameThrower;
								
								// Raises the flame thrower damage level by one per call.
								flameThrowerDamageLevel++;
							}
							
						}
