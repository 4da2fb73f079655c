/*
 * Drives level 1 with scripted input and checks movement, weapons, explosives, scoring, alien
 * attacks and friendlies against the scene that Scenes.BuildLevel builds. Each test alternates Run
 * calls with assertions on Player, Vars and Spawner, or on the text that Run returns. Objects are
 * placed at fixed points, so the expected outcomes follow from the distances and stats set in
 * BuildLevel.
 */
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
	[Fact]
	public void MoveAndAim_WalksFacesTheMouseAndSprintsWhileStaminaLasts()
	{
		Begin(1);
		Run("at:512,100 50* d");
		float walked = Player.transform.position.x;
		Assert.True(walked > 3, "walked " + walked);
		Assert.True(Player.transform.forward.z > 0.99f);
		Assert.Contains("texStaminaBar", Run("50* d left_shift show"));
		// Sprinting for 50 frames must cover more than 1.3 times the 50-frame walk, and the
		// stamina bar must be drawn meanwhile.
		Assert.True(Player.transform.position.x - walked > walked * 1.3f);
		Run("250* d left_shift");
		float tired = Player.transform.position.x;
		// After 250 more sprinting frames the stamina is spent. Another 50 frames with left_shift
		// must then cover less than 1.1 times the walk.
		Run("50* d left_shift");
		Assert.True(Player.transform.position.x - tired < walked * 1.1f, "sprinted without stamina");
	}

	[Fact]
	public void PrimaryWeapons_FireReloadAndSwitch()
	{
		Begin(1);
		Assert.Contains("\"31 / \"", Run("mouse0 show"));
		RunUntil("mouse0", () => Player.reloadDelay > 0, 300);
		Assert.Contains("%\"", Run("show"));
		Assert.Contains("\"32 / \"", Run("100*\nshow"));
		// Walking to the MachineGunCrate at (8, 8) must switch the weapon to the machine gun.
		WalkTo(8, 8, 1);
		Assert.Contains("texWeaponMachineGun", Run("show"));
		Assert.Contains("\"24 / 500\"", Run("show"));
		Run("25* mouse0");
		// The second number must fall from 500 to 495 across the firing, the reload and 60 frames.
		Assert.Contains("\"24 / 495\"", Run("r\n60*\nshow"));
		Assert.Contains("texWeaponSemiAuto", Run("q show"));
		Assert.Contains("texWeaponMachineGun", Run("\nq show"));
	}

	[Fact]
	public void SecondaryWeapons_MortarLandMineAndRemoteExplodeKillingAliens()
	{
		Begin(1);
		AIScript alien = Spawn(Spawner.objSpawnAlien, 5, 0);
		Run("5*\nmouse1\n60*");
		Assert.True(alien == null);
		Assert.Contains("texWeaponLandMine", Run("e show"));
		Assert.Contains("label 353,725 300x40 \"3\"", Run("\nmouse1 show"));
		Run("100* d");
		alien = Spawn(Spawner.objSpawnAlien, -3, 0);
		RunUntil("", () => alien == null, 200);
		Assert.Contains("texWeaponRemoteMine", Run("e show"));
		Assert.Contains("label 353,725 300x40 \"1\"", Run("\nmouse1 show"));
		Run("150* d");
		alien = Spawn(Spawner.objSpawnAlien, Find("RemoteMine").transform.position.x, 1);
		Run("5*\nleft_ctrl\n5*");
		Assert.True(alien == null);
		// Three kills give a score of 3. Each blast killed one alien, so the largest
		// single-explosion count is 1.
		Assert.Equal(1, Vars.statLargestSingleExplosionKills);
		Assert.Equal(3, Vars.currentScore);
		GameObject patch = Find("GunkPatch0");
		for (int i = 0; i < 2; i++)
		{
			// Two 2.5-radius damage triggers, 5 frames apart, must remove the patch. This means
			// the patch still takes damage after the first blast.
			Object.Instantiate(Vars.objPlayerDamageTrigger, patch.transform.position, Quaternion.identity);
			Run("5*");
		}
		Assert.True(patch == null, "a gunk patch that survived one blast could not be hit again");
	}

	[Fact]
	public void HitsAndKills_ScoreEggsAndDrums()
	{
		Begin(1);
		AIScript alien = Spawn(Spawner.objSpawnAlien, 4, 0);
		RunUntil("mouse0", () => alien == null, 200);
		Run("");
		Assert.Equal(1, Vars.currentScore);
		Assert.True(Vars.money >= 2);
		Assert.Equal(1, Vars.statGrandTotalEnemyKills);
		GameObject egg = (GameObject)Object.Instantiate(Vars.objAlienEggTimed, new Vector3(4, 0, 0), Quaternion.identity);
		RunUntil("mouse0", () => egg == null, 200);
		Assert.Equal(1, Vars.statGrandTotalEggKills);
		// Firing at screen point 704,192 continues until the drum at (5, 5) is gone. Its explosion
		// must leave exactly one small mortar effect.
		RunUntil("at:704,192 mouse0", () => Find("MetalDrum") == null, 200);
		Run("");
		Assert.Equal(1, Count("parMortarExplodeSmall"));
	}

	[Fact]
	public void Aliens_MeleeThePlayerAndHatchersLayEggsThatHatch()
	{
		Begin(1);
		Spawn(Spawner.objSpawnAlien, 2, 0);
		Assert.Contains("\"97\"", Run("100*\nshow"));
		Assert.True(Vars.cameraShake > 0);
		// Four strong aliens surround the player. The camera's horizontal offset from the player
		// must stay within 1 for 200 frames.
		for (int i = 0; i < 4; i++) Spawn(Spawner.objSpawnAlienStrong, 2, i - 2);
		for (int i = 0; i < 200; i++)
		{
			Vector3 swing = Find("Main Camera").transform.position - Player.transform.position;
			Assert.True(new Vector3(swing.x, 0, swing.z).magnitude <= 1, "the camera swung " + swing);
			Run("");
		}
		Spawn(Spawner.objSpawnAlienHatcher, 0, 14);
		// The hatcher starts near its first path point, (0, 15). It must lay an egg within 1000
		// frames, and that egg must yield an AlienSmall within 400 more.
		RunUntil("", () => Count("AlienEgg") > 0, 1000);
		RunUntil("", () => Count("AlienSmall") > 0, 400);
	}

	[Fact]
	public void Friendlies_FollowStopNearAndShootEnemies()
	{
		Begin(1);
		AIScript friendly = Spawn(Vars.objFriendlyMachineGun, 8, 0);
		Run("150*");
		float distance = Vector3.Distance(friendly.transform.position, Player.transform.position);
		// The friendly must stop between 1 and 5 from the player, closer than its starting
		// distance of 8.
		Assert.True(distance < 5 && distance > 1, "friendly at " + distance);
		AIScript alien = Spawn(Spawner.objSpawnAlien, 8, 8);
		RunUntil("", () => alien == null, 300);
		Assert.Equal(1, Vars.statGrandTotalEnemyKills);
	}
}
