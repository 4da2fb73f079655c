// The host's part: builds the game's scenes from its scripts and registers them with the engine
// stand-in by index (0 menu, 1 One Man Army, 2 Trapped, 3 Rescue, 4 Extract, 5 Exterminate), as the
// editor's scene files would. Art and sound are blank placeholders named after their fields; the
// inspector values are chosen so that the scripts play.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every scene from code. Make, Solid, Child and the kind helpers each create one configured
/// GameObject. BuildMenu and BuildLevel combine them into whole scenes. Register passes the engine
/// one builder delegate per index, not objects that are already built.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, BuildMenu);
		for (int level = 1; level <= 5; level++)
		{
			// Each lambda needs its own copy of the index. The for-loop variable is shared by all
			// iterations, so a lambda that captured level directly would see its final value, 6,
			// in every builder.
			int index = level;
			Engine.RegisterScene(index, () => BuildLevel(index));
		}
	}

	static void BuildMenu()
	{
		// The menu scene is a single object at the origin, carrying the text and the menu script.
		GameObject menu = Make("Menu", 0, 0);
		menu.AddComponent<GUIText>();
		menu.AddComponent<MenuScript>();
	}

	/// <summary>
	/// Every object starts on the ground plane at y = 0. Callers that need height, such as the
	/// camera, set the position again afterwards.
	/// </summary>
	static GameObject Make(string name, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// Adds a collider of the given radius, and a Rigidbody only when body is true. Triggers and
	/// fixed props pass false. The collider is returned so that callers can mark it as a trigger.
	/// </summary>
	static Collider Solid(GameObject go, float radius, bool body)
	{
		Collider c = go.AddComponent<Collider>();
		c.radius = radius;
		if (body)
		{
			go.AddComponent<Rigidbody>();
		}
		return c;
	}

	/// <summary>
	/// Copies only x and z from the parent, so the child starts level with the ground. The parent
	/// is attached after the position is set.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = Make(name, parent.transform.position.x, parent.transform.position.z);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A half-second audio clip with its sound script, turned into a prefab.
	/// </summary>
	static GameObject Sound(string name)
	{
		GameObject go = Make(name, 0, 0);
		go.AddComponent<AudioSource>().length = 0.5f;
		go.AddComponent<SoundScript>();
		return Engine.Prefab(go);
	}

	/// <summary>
	/// A particle effect whose RemoveScript is given a maximum lifetime of 0.5.
	/// </summary>
	static GameObject Effect(string name)
	{
		GameObject go = Make(name, 0, 0);
		go.AddComponent<ParticleEmitter>();
		go.AddComponent<RemoveScript>().removeAfterTimeMax = 0.5f;
		return Engine.Prefab(go);
	}

	/// <summary>
	/// Gives every bullet a 0.1 collider with a Rigidbody. The kind flags are set afterwards,
	/// through Kind, on the prefab this returns.
	/// </summary>
	static GameObject Bullet(string name, float damage, float speed, float timeAlive)
	{
		GameObject go = Make(name, 0, 0);
		BulletScript bullet = go.AddComponent<BulletScript>();
		bullet.damage = damage;
		bullet.speed = speed;
		bullet.timeAlive = timeAlive;
		Solid(go, 0.1f, true);
		return Engine.Prefab(go);
	}

	/// <summary>
	/// The cast assumes the object carries a BulletScript, which holds for everything made by
	/// Bullet.
	/// </summary>
	static BulletScript Kind(GameObject bullet)
	{
		return (BulletScript)bullet.GetComponent(typeof(BulletScript));
	}

	/// <summary>
	/// The stats shared by the player, aliens and friendlies. Every character gets a Rigidbody
	/// through Solid.
	/// </summary>
	static AIScript Character(GameObject go, float healthMax, float moveSpeed, float damageMelee, float radius)
	{
		AIScript ai = go.AddComponent<AIScript>();
		ai.healthMax = healthMax;
		ai.moveSpeed = moveSpeed;
		ai.damageMelee = damageMelee;
		Solid(go, radius, true);
		return ai;
	}

	/// <summary>An alien with its grunt, whose volume follows the distance to the player.</summary>
	static AIScript Alien(string name, float healthMax, float moveSpeed, float damageMelee, float radius)
	{
		// The alien is built at the origin, and its looping grunt is a child at the same spot.
		AIScript ai = Character(Make(name, 0, 0), healthMax, moveSpeed, damageMelee, radius);
		ai.objSoundGrunt = Child(ai.gameObject, name + "Grunt");
		ai.objSoundGrunt.AddComponent<AudioSource>().loop = true;
		return ai;
	}

	/// <summary>
	/// Every friendly gets 500 health, speed 4000, no melee and radius 0.4. The calls below pass
	/// shotID 0, 1 and 2 for the machine-gun, shotgun and sniper friendlies.
	/// </summary>
	static AIScript Friendly(string name, float x, float z, float shotID)
	{
		AIScript ai = Character(Make(name, x, z), 500, 4000, 0, 0.4f);
		ai.isFriendly = true;
		ai.isFriendlyShotID = shotID;
		return ai;
	}

	/// <summary>
	/// The kind callback sets the crate's flag. The empty callbacks used for ammo leave every flag
	/// at its default.
	/// </summary>
	static GameObject Pickup(string name, float x, float z, System.Action<CollectableScript> kind)
	{
		GameObject go = Make(name, x, z);
		kind(go.AddComponent<CollectableScript>());
		return go;
	}

	/// <summary>
	/// Spreads count points evenly on a circle, starting at +z and turning toward +x. For count 4
	/// and radius 15 around (0, 0), this gives about (0, 15), (15, 0), (0, -15) and (-15, 0). The
	/// array always has 17 slots, and those from count on stay null.
	/// </summary>
	static GameObject[] Ring(string name, int count, float radius, float x, float z)
	{
		GameObject[] ring = new GameObject[17];
		for (int i = 0; i < count; i++)
		{
			double angle = i * 2 * System.Math.PI / count;
			ring[i] = Make(name + i, x + radius * (float)System.Math.Sin(angle), z + radius * (float)System.Math.Cos(angle));
		}
		return ring;
	}

	/// <summary>
	/// Runs for levels 1 to 5. Every level shares the same room and props, and only the block at
	/// the end differs.
	/// </summary>
	static void BuildLevel(int level)
	{
		GameObject variables = Make("Variables", 0, 0);
		VariableScript v = variables.AddComponent<VariableScript>();
		// Levels 1 and 2 are survival, and level 2 alone gets the trapped type. Levels 3, 4 and 5
		// get gameMode 4, 5 and 6, and the survival levels keep 0.
		v.isSurvivalMode = level <= 2;
		v.gameTypeID = level == 2 ? v.typeIDtrapped : 0;
		v.gameMode = level >= 3 ? level + 1 : 0;

		GameObject player = Make("Player", 0, 0);
		player.tag = "Player";
		// The player is friendly, with 2500 health, speed 5000 and no melee.
		AIScript ai = Character(player, 2500, 5000, 0, 0.4f);
		ai.isFriendly = true;
		ai.thisIsPlayer = true;
		ai.objVariable = variables;
		ai.muzzleFlashLight = Child(player, "MuzzleFlash");
		ai.muzzleFlashLight.AddComponent<Light>();
		// The muzzle flash starts inactive.
		ai.muzzleFlashLight.active = false;
		GameObject sprite = Child(player, "PlayerSprite");
		sprite.AddComponent<Renderer>().material = new Material("matPlayer");
		sprite.AddComponent<AnimationSpriteScript>().parentObject = player;

		GameObject camera = Make("Main Camera", 0, 0);
		// Make put the camera at y = 0, so it is raised 20 above the ground here.
		camera.transform.position = new Vector3(0, 20, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 10;
		v.objDirectionalLight = Make("Directional Light", 0, 0);
		v.objDirectionalLight.AddComponent<Light>();

		// placeholders for every texture, skin, sound and effect, named after their fields
		foreach (FieldInfo f in typeof(VariableScript).GetFields())
		{
			// Each field type is tested separately. A GameObject field whose name starts with
			// neither snd nor par is left for the assignments below.
			if (f.FieldType == typeof(Texture)) f.SetValue(v, new Texture(f.Name));
			if (f.FieldType == typeof(GUISkin)) f.SetValue(v, new GUISkin(f.Name));
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("snd")) f.SetValue(v, Sound(f.Name));
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("par")) f.SetValue(v, Effect(f.Name));
		}
		v.matLightBlinkRed = new Material("matLightBlinkRed");

		// bullets, mines and explosions
		v.objPlayerBulletShortBurst = Bullet("BulletSemiAuto", 5, 30, 1);
		// The default bullet is the semi-auto prefab itself, not a copy.
		v.objPlayerBullet = v.objPlayerBulletShortBurst;
		v.objPlayerBulletMachineGun = Bullet("BulletMachineGun", 4, 30, 1);
		Kind(v.objPlayerBulletMachineGun).isMachineGun = true;
		v.objPlayerBulletShotgun = Bullet("BulletShotgun", 3, 25, 0.5f);
		Kind(v.objPlayerBulletShotgun).isShotgun = true;
		v.objPlayerBulletSniper = Bullet("BulletSniper", 20, 40, 1.5f);
		Kind(v.objPlayerBulletSniper).isSniperRifle = true;
		v.objPlayerBulletFlameThrower = Bullet("BulletFlame", 1.5f, 12, 0.5f);
		Kind(v.objPlayerBulletFlameThrower).isFlameThrower = true;
		v.objPlayerBulletMortar = Bullet("BulletMortar", 0, 15, 1.5f);
		Kind(v.objPlayerBulletMortar).isMortar = true;
		v.objBulletSteam = Bullet("BulletSteam", 2, 10, 1.5f);
		Kind(v.objBulletSteam).isSteam = true;
		v.objBulletPush = Bullet("BulletPush", 0.5f, 10, 1.5f);
		Kind(v.objBulletPush).isPush = true;
		Kind(v.objBulletPush).pushForce = 200;
		// The damage triggers have no Rigidbody. This one deals 30 within 2.5, and the large one
		// deals 60 within 4. The fields keep the object passed to Prefab, not its return value.
		v.objPlayerDamageTrigger = Make("DamageTrigger", 0, 0);
		v.objPlayerDamageTrigger.AddComponent<DamageTriggerScript>().damage = 30;
		Solid(v.objPlayerDamageTrigger, 2.5f, false).isTrigger = true;
		Engine.Prefab(v.objPlayerDamageTrigger);
		v.objPlayerDamageTriggerLarge = Make("DamageTriggerLarge", 0, 0);
		v.objPlayerDamageTriggerLarge.AddComponent<DamageTriggerScript>().damage = 60;
		Solid(v.objPlayerDamageTriggerLarge, 4, false).isTrigger = true;
		Engine.Prefab(v.objPlayerDamageTriggerLarge);
		v.objGrenade = Make("LandMine", 0, 0);
		// The prefab named LandMine is stored in objGrenade. Its blinking light is a child that
		// gets a renderer on the next line.
		v.objGrenade.AddComponent<GrenadeScript>().objLightBlink = Child(v.objGrenade, "LandMineLight");
		((GrenadeScript)v.objGrenade.GetComponent(typeof(GrenadeScript))).objLightBlink.AddComponent<Renderer>();
		Solid(v.objGrenade, 0.3f, false);
		Engine.Prefab(v.objGrenade);
		v.objRemoteExplosive = Make("RemoteMine", 0, 0);
		v.objRemoteExplosive.AddComponent<RemoteScript>();
		Solid(v.objRemoteExplosive, 0.3f, false);
		Engine.Prefab(v.objRemoteExplosive);
		// The forklift wreck is a bare prefab with no components.
		v.objForkLiftDestroyed = Engine.Prefab(Make("ForkLiftWreck", 0, 0));

		// aliens, eggs, friendlies and civilians
		GameObject[] path = Ring("HatcherPath", 4, 15, 0, 0);
		// The spawn master sits at (12, 0) and is given timings of 10 and 60 with increments of 2
		// and 3.
		SpawnMasterScript spawner = Make("SpawnMaster", 12, 0).AddComponent<SpawnMasterScript>();
		spawner.timeToSpawn = 10;
		spawner.aliensToSpawnIncrement = 2;
		spawner.timeToSpawnHorde = 60;
		spawner.hordeToSpawnIncrement = 3;
		// The arguments are health, speed, melee damage and radius. The basic alien has 10 health,
		// and the agile one is faster but weaker.
		spawner.objSpawnAlien = Engine.Prefab(Alien("Alien", 10, 3000, 25, 0.35f).gameObject);
		spawner.objSpawnAlienAgile = Engine.Prefab(Alien("AlienAgile", 6, 4500, 15, 0.3f).gameObject);
		AIScript strong = Alien("AlienStrong", 150, 2500, 60, 0.6f);
		strong.largePar = true;
		spawner.objSpawnAlienStrong = Engine.Prefab(strong.gameObject);
		AIScript hatcher = Alien("AlienHatcher", 100, 2000, 25, 0.6f);
		hatcher.pathObjTotal = 4;
		hatcher.pathObjects = new GameObject[] { path[0], path[1], path[2], path[3] };
		spawner.objSpawnAlienHatcher = Engine.Prefab(hatcher.gameObject);
		// Timed spawns reuse the basic alien prefab.
		spawner.objSpawnOnTime = spawner.objSpawnAlien;
		AIScript small = Alien("AlienSmall", 4, 4000, 10, 0.25f);
		small.smallPar = true;
		// The small alien is the prefab the egg logic uses, and it is also what the combat test
		// counts after a hatch.
		v.objSpawnAlienInEgg = Engine.Prefab(small.gameObject);
		v.objAlienEggTimed = Make("AlienEgg", 0, 0);
		AlienGunkScript egg = v.objAlienEggTimed.AddComponent<AlienGunkScript>();
		// The egg is given 5 for timeBeforeHatching, 2 for spawnAlienEggNumber and 20 health.
		egg.timeBeforeHatching = 5;
		egg.spawnAlienEggNumber = 2;
		egg.health = 20;
		Solid(v.objAlienEggTimed, 0.4f, false);
		Engine.Prefab(v.objAlienEggTimed);
		v.objFriendlyMachineGun = Engine.Prefab(Friendly("FriendlyMachineGun", 0, 0, 0).gameObject);
		v.objFriendlyShotgun = Engine.Prefab(Friendly("FriendlyShotgun", 0, 0, 1).gameObject);
		v.objFriendlySniper = Engine.Prefab(Friendly("FriendlySniper", 0, 0, 2).gameObject);
		// The civilian is a friendly with shotID 0 that does not shoot, and its health is lowered
		// from 500 to 200.
		AIScript civillian = Friendly("Civillian", 0, 0, 0);
		civillian.isCivillian = true;
		civillian.friendlyShootBullets = false;
		// a waiting friendly is found beyond the 5 melee ranges where friendlies stop near the player
		civillian.seekPlayerOnProximity = 5;
		civillian.healthMax = 200;
		v.objCivillian = Engine.Prefab(civillian.gameObject);

		// crates
		v.objPickupWeaponMachineGun = Engine.Prefab(Pickup("PickupMachineGun", 0, 0, c => c.isMachineGun = true));
		v.objPickupWeaponShotgun = Engine.Prefab(Pickup("PickupShotgun", 0, 0, c => c.isShotgun = true));
		v.objPickupWeaponSniper = Engine.Prefab(Pickup("PickupSniper", 0, 0, c => c.isSniperRifle = true));
		v.objPickupWeaponFlameThrower = Engine.Prefab(Pickup("PickupFlameThrower", 0, 0, c => c.isFlameThrower = true));
		v.objPickupWeaponHealth = Engine.Prefab(Pickup("PickupHealth", 0, 0, c => c.isHealth = true));
		// The ammo prefabs set no flag.
		v.ammoCollectShortBurst = Engine.Prefab(Pickup("AmmoSemiAuto", 0, 0, c => { }));
		v.ammoCollectRifle = Engine.Prefab(Pickup("AmmoMachineGun", 0, 0, c => { }));
		v.ammoCollectShotgun = Engine.Prefab(Pickup("AmmoShotgun", 0, 0, c => { }));
		v.ammoCollectSniper = Engine.Prefab(Pickup("AmmoSniper", 0, 0, c => { }));

		// the interface
		Make("GUI", 0, 0).AddComponent<GUIScript>();
		GameObject scores = Make("HighScores", 0, 0);
		scores.AddComponent<GUIText>();
		scores.AddComponent<HighScoreScript>();

		// the room, its trigger and its spawn, crate and civillian positions
		GameObject room = Make("Room", 0, 0);
		RoomScript roomScript = room.AddComponent<RoomScript>();
		roomScript.roomDifficulty = 1;
		roomScript.currentRoomID = 1;
		// Eight spawn points 25 from the centre, 45 degrees apart, and eight crate points 18 out.
		// There are also four civilian points 2 around (20, 0): (20, 2), (22, 0), (20, -2) and
		// (18, 0).
		roomScript.objRoomSpawnPositions = Ring("SpawnPosition", 8, 25, 0, 0);
		roomScript.objCrateWeaponSpawnPositions = Ring("CratePosition", 8, 18, 0, 0);
		roomScript.objCivillianSpawnPositions = Ring("CivillianPosition", 4, 2, 20, 0);
		GameObject roomTrigger = Make("RoomTrigger", 0, 0);
		roomTrigger.AddComponent<SetRoomTriggerScript>().objParentRoom = room;
		// The room trigger's radius of 30 encloses every ring point above. The furthest, the
		// civilian point at (22, 0), is 22 from the centre.
		Solid(roomTrigger, 30, false).isTrigger = true;
		GameObject gunk = Make("Gunk", -10, -4);
		GunkManagerScript gunkManager = Make("GunkManager", -10, -4).AddComponent<GunkManagerScript>();
		gunkManager.gunkToActivate = gunk;
		gunkManager.objActiveInRooms[0] = room;
		// Each patch starts at the gunk's (-10, -4) and is then shifted by 2 * i in x. This puts
		// patch 0 at (-10, -4) and the blue patch 1 at (-8, -4).
		for (int i = 0; i < 2; i++)
		{
			GameObject patch = Child(gunk, "GunkPatch" + i);
			patch.transform.position += new Vector3(i * 2, 0, 0);
			patch.AddComponent<AlienGunkScript>().blueGunk = i == 1;
			Solid(patch, 0.5f, false);
		}
		// The spawn script sits at (0, 22) and spawns the basic alien.
		SpawnScript spawnScript = Make("SpawnScript", 0, 22).AddComponent<SpawnScript>();
		spawnScript.objSpawnOnTime = spawner.objSpawnAlien;
		// in the survival levels its room is a side room that the player never enters
		spawnScript.objRoom = level <= 2 ? Make("SideRoom", 0, 40) : room;
		// It spawns 2 enemies at an interval of 8.
		spawnScript.enemiesToSpawn = 2;
		spawnScript.spawnInterval = 8;

		// things in the room
		DoorScript door = Make("Door", 0, -12).AddComponent<DoorScript>();
		door.objDoorA = Make("DoorA", 0.5f, -12);
		door.objDoorB = Make("DoorB", -0.5f, -12);
		Solid(door.objDoorA, 0.5f, false);
		Solid(door.objDoorB, 0.5f, false);
		GameObject forklift = Make("ForkLift", -4, 0);
		ForkLiftScript forkliftScript = forklift.AddComponent<ForkLiftScript>();
		forkliftScript.isDynamicCar = true;
		forkliftScript.health = 100;
		forkliftScript.parDamage = Child(forklift, "ForkLiftSmoke");
		forkliftScript.parDamage.AddComponent<ParticleEmitter>();
		forkliftScript.parDamage2 = Child(forklift, "ForkLiftSmoke2");
		forkliftScript.parDamage2.AddComponent<ParticleEmitter>();
		// Solid must run before the next line, because forklift.rigidbody only exists once body is
		// true has added it.
		Solid(forklift, 1, true);
		forklift.rigidbody.drag = 2;
		GameObject geyser = Make("SteamGeyser", 8, -6);
		GameObject steam = Child(geyser, "Steam");
		// A yaw of 90 turns +z toward +x, so the steam faces +x. Its emitter copies that rotation
		// and starts inactive.
		steam.transform.eulerAngles = new Vector3(0, 90, 0);
		SteamEmitScript steamEmit = steam.AddComponent<SteamEmitScript>();
		steamEmit.objBulletEmit = Child(steam, "SteamEmitter");
		steamEmit.objBulletEmit.transform.rotation = steam.transform.rotation;
		steamEmit.objBulletEmit.AddComponent<BulletEmitScript>();
		steamEmit.objBulletEmit.active = false;
		steamEmit.objParticleFX1 = Child(steam, "SteamParticles");
		steamEmit.objParticleFX1.AddComponent<ParticleEmitter>();
		GeizerSteamScript geyserScript = geyser.AddComponent<GeizerSteamScript>();
		// The geyser is given steamActive 1 and timeAlive 20.
		geyserScript.steamActive = 1;
		geyserScript.timeAlive = 20;
		geyserScript.objAttached = steam;
		GameObject drum = Make("MetalDrum", 5, 5);
		// The drum at (5, 5) explodes when a bullet hits it.
		drum.AddComponent<soundMetalScript>().explodeOnBulletHit = true;
		Solid(drum, 0.5f, false);
		// These level pickups are placed directly and are not prefabs. HealthPack is at (-8, 8),
		// MachineGunCrate at (8, 8) and AmmoCrate at (-8, -8).
		Pickup("HealthPack", -8, 8, c => c.isHealth = true);
		Pickup("MachineGunCrate", 8, 8, c => c.isMachineGun = true);
		Pickup("AmmoCrate", -8, -8, c => { });
		GameObject blink = Make("BlinkingLight", 3, 10);
		// The blinking light's renderer starts disabled.
		blink.AddComponent<Renderer>().enabled = false;
		blink.AddComponent<LightBlinkScript>();
		GameObject music = Make("Music", 0, 0);
		music.AddComponent<AudioSource>().loop = true;
		music.AddComponent<MusicVolumeScript>();

		// each mission's own part
		if (level == 3)
		{
			// The rescue safe zone is at (-20, 0), on the side opposite the civilian ring.
			v.objCivillianSafeZone = Make("SafeZone", -20, 0);
		}
		if (level == 4)
		{
			// Three survivors with shotIDs 0, 1 and 2, each found when the player comes within 6.
			AIScript survivorA = Friendly("Survivor", 10, 10, 0);
			AIScript survivorB = Friendly("Survivor", -12, 6, 1);
			AIScript survivorC = Friendly("Survivor", 4, -14, 2);
			survivorA.seekPlayerOnProximity = survivorB.seekPlayerOnProximity = survivorC.seekPlayerOnProximity = 6;
			// two of them are the player's companions, for whom doors open too
			ai.objFriendly1 = survivorA.gameObject;
			ai.objFriendly2 = survivorB.gameObject;
		}
		if (level == 5)
		{
			// Three sirens, at (6, 6), (-6, 6) and (0, -6).
			Make("Siren", 6, 6).AddComponent<SirenScript>();
			Make("Siren", -6, 6).AddComponent<SirenScript>();
			Make("Siren", 0, -6).AddComponent<SirenScript>();
		}
	}
}
