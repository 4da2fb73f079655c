/*
 * Checks scene behaviour level by level: pickups, the forklift, doors, the steam geyser, room
 * triggers with their gunk and spawns, the volume slider and a blinking light. Each test calls
 * Begin to load a level, moves the player with WalkTo or by setting positions, advances frames
 * with Run or RunUntil, and asserts on objects found by name.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void Pickups_HealRefillAndGrantOrUpgradeWeapons()
	{
		Begin(1);
		Player.health = 1000;
		// The health pickup adds 500 to 1000. The pickup at (-8, -8) refills short burst ammo from
		// 0 to 175, and the one at (8, 8) buys the machine gun.
		WalkTo(-8, 8, 1);
		Assert.Equal(1500, Player.health);
		Player.clipSizeShortBurstRemaining = 0;
		WalkTo(-8, -8, 1);
		Assert.Equal(175, Player.clipSizeShortBurstRemaining);
		WalkTo(8, 8, 1);
		Assert.True(Vars.machineGunPurchased);
		// A second machine gun pickup upgrades it instead. The message says Level 2 while the
		// damage level field reads 1.
		Object.Instantiate(Vars.objPickupWeaponMachineGun, Player.transform.position, Quaternion.identity);
		Assert.Contains("\"Your Machine Gun is now Level 2\"", Run("\nshow"));
		Assert.Equal(1, Vars.machineGunDamageLevel);
	}

	[Fact]
	public void ForkLift_EntersDrivesCrushesAliensLeavesAndExplodes()
	{
		Begin(1);
		// The player must stand near the forklift at (-2, 0) for f to enter it.
		WalkTo(-2, 0, 0.3f);
		Run("f");
		Assert.NotNull(Player.objForkLift);
		GameObject forklift = Find("ForkLift");
		Run("50* w");
		Assert.True(forklift.transform.position.z > 3);
		// While driving, the player is carried along, so its x matches the forklift's.
		Assert.Equal(forklift.transform.position.x, Player.transform.position.x);
		Run("50* d");
		Assert.True(forklift.transform.forward.x > 0.9f);
		// An alien 4 units along the forklift's facing is driven into until the kill count rises,
		// then the player leaves.
		Spawn(Spawner.objSpawnAlien, forklift.transform.position.x + 4, forklift.transform.position.z);
		Run("10*");
		RunUntil("w", () => Vars.statForkLiftKillCount > 0, 200);
		Run("w\nf");
		Assert.Equal(1, Vars.statForkLiftKillCount);
		Assert.True(Player.objForkLift == null);
		Run("100*");
		// Once the forklift has settled for 100 frames, it must move less than 0.1 over 50 more.
		Vector3 rest = forklift.transform.position;
		Run("50*");
		Assert.True(Vector3.Distance(rest, forklift.transform.position) < 0.1f, "the forklift slid on");
		ForkLiftScript script = (ForkLiftScript)forklift.GetComponent(typeof(ForkLiftScript));
		// At health 20 the damage particles emit. At 0 the forklift is destroyed and a wreck takes
		// its place.
		script.health = 20;
		Run("");
		Assert.True(script.parDamage.particleEmitter.emit);
		script.health = 0;
		Run("\n");
		Assert.True(forklift == null);
		Assert.NotNull(Find("ForkLiftWreck"));
	}

	[Fact]
	public void Doors_OpenForThePlayerAndCompanionsAndClose()
	{
		Begin(4);
		GameObject doorA = Find("DoorA"), doorB = Find("DoorB");
		// Near (0, -9) the doors slide to x 1.5 and -1.5. Walking away closes DoorA to 0.5, and a
		// companion placed beside it reopens it within 60 frames.
		WalkTo(0, -9, 0.5f);
		Run("20*");
		Assert.Equal(1.5f, doorA.transform.position.x, 2);
		Assert.Equal(-1.5f, doorB.transform.position.x, 2);
		Assert.True(Player.doorState);
		WalkTo(0, 0, 0.5f);
		Run("20*");
		Assert.Equal(0.5f, doorA.transform.position.x, 2);
		Player.objFriendly1.transform.position = new Vector3(0, 0, -10.5f);
		RunUntil("", () => doorA.transform.position.x > 1.45f, 60);
	}

	[Fact]
	public void Steam_TheGeyserNearThePlayerBlowsSteamThatKills()
	{
		Begin(1);
		WalkTo(17, -6, 0.5f);
		// Near the geyser, more than five steam bullets exist, and an alien at (11, -6) dies to
		// them within 300 frames.
		Assert.True(Count("BulletSteam") > 5);
		Spawn(Spawner.objSpawnAlien, 11, -6);
		RunUntil("", () => Vars.statGrandTotalSteamKills == 1, 300);
		SteamEmitScript steam = (SteamEmitScript)Find("Steam").GetComponent(typeof(SteamEmitScript));
		// The particle effect is cleared before the off and on toggles, so both must work without
		// it.
		steam.objParticleFX1 = null;
		steam.setSteamInactive = true;
		Run("");
		steam.setSteamActive = true;
		Run("");
		Assert.True(steam.objBulletEmit.active);
	}

	[Fact]
	public void Rooms_SetTheCurrentRoomItsSpawnPositionsGunkAndSpawnScripts()
	{
		Begin(3);
		GameObject room = Find("Room");
		Assert.True(Vars.objCurrentRoom == room);
		Assert.Equal(1, Vars.currentRoomDifficulty);
		Assert.True(Vars.objSpawnPositions[7] == Find("SpawnPosition7"));
		Assert.True(Find("GunkPatch0").active);
		Assert.Equal(1, Count("Alien"));
		GameObject otherRoom = new GameObject("OtherRoom");
		otherRoom.AddComponent<RoomScript>();
		GameObject otherTrigger = new GameObject("OtherRoomTrigger");
		otherTrigger.transform.position = new Vector3(100, 0, 0);
		otherTrigger.AddComponent<SetRoomTriggerScript>().objParentRoom = otherRoom;
		// A second trigger at x 100 must not claim the current room until the player is moved into
		// it.
		otherTrigger.AddComponent<Collider>().isTrigger = true;
		Run("5*");
		Assert.True(Vars.objCurrentRoom == room, "a trigger the player is not in set the room");
		Player.transform.position = new Vector3(100, 0, 0);
		Run("");
		Assert.True(Vars.objCurrentRoom == otherRoom);
		Player.transform.position = Vector3.zero;
		((GunkManagerScript)Find("GunkManager").GetComponent(typeof(GunkManagerScript))).objActiveInRooms = new[] { room };
		Object.Destroy(Find("RoomTrigger"));
		Run("");
		Vars.objCurrentRoom = null;
		Run("450*");
		Assert.False(Find("GunkPatch0").active);
		Assert.Equal(1, Count("Alien"));
	}

	[Fact]
	public void SoundAndLights_TheSliderSetsEveryVolumeAndLightsBlink()
	{
		Begin(1);
		AudioSource music = (AudioSource)Find("Music").GetComponent(typeof(AudioSource));
		Assert.Equal(1, music.volume);
		// A click at (997, 19) sets musicVolume to 0.25, while the music source and a later shot
		// sound both end at 0.75.
		Run("click:997,19\n");
		Assert.Equal(0.25f, Vars.musicVolume, 2);
		Assert.Equal(0.75f, music.volume, 2);
		Run("30*\nmouse0\n");
		AudioSource shot = (AudioSource)Find("sndWeaponSemiAutoFire").GetComponent(typeof(AudioSource));
		Assert.Equal(0.75f, shot.volume, 2);
		Renderer light = Find("BlinkingLight").renderer;
		bool on = light.enabled;
		// Over 60 frames the light's renderer flips state, and by then the shot sound object is
		// gone.
		Run("60*");
		Assert.NotEqual(on, light.enabled);
		Assert.Null(Find("sndWeaponSemiAutoFire"));
	}
}
