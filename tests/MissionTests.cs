/*
 * Plays each mission mode to its end condition on the scenes that BuildLevel makes, relying on its
 * fixed positions for civilians, survivors and sirens. The player is walked with WalkTo and aliens
 * are cleared with KillAliens. Where waiting would take too long, the tests set Vars and Spawner
 * fields directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	[Fact]
	public void Rescue_CivilliansFoundCountDownToMissionCompleteAndEscapeLoadsTheMenu()
	{
		Begin(3);
		Run("5*");
		Assert.Equal(7, Count("Civillian"));
		Assert.Contains("label 18,11 300x40 \"10\"", Run("show"));
		while (Vars.civilliansSaved < 10)
		{
			// The civilian points ring (20, 0) at radius 2. Round trips between them and the
			// centre repeat until 10 civilians are saved.
			WalkTo(20, 0, 1);
			WalkTo(0, 0, 1);
		}
		Assert.Contains("\"Mission Complete\"", Run("show"));
		Run("escape");
		Assert.Equal(0, Engine.loadedLevel);
	}

	[Fact]
	public void Extract_FindingEverySurvivorCompletesTheMission()
	{
		Begin(4);
		Assert.Contains("label 18,11 300x40 \"3\"", Run("show"));
		WalkTo(4, 4, 0.5f);
		Spawn(Spawner.objSpawnAlien, 9, 10);
		Run("5*");
		Assert.Equal(3, Vars.survivorsRemaining);
		// The x, z pairs of the three survivors that BuildLevel places on level 4.
		float[] survivors = { 10, 10, -12, 6, 4, -14 };
		for (int i = 0; i < 6; i += 2)
		{
			Assert.False(Vars.missionComplete);
			KillAliens();
			WalkTo(survivors[i], survivors[i + 1], 3);
			Run("5*");
		}
		Assert.True(Vars.missionComplete);
	}

	[Fact]
	public void Exterminate_SirensRaiseTheLevelAndTheMissionEndsWhenSpawningRunsOut()
	{
		Begin(5);
		Assert.Equal(0, Spawner.aliensToSpawn + Spawner.alienAgileToSpawn);
		WalkTo(6, 6, 1.5f);
		Assert.Contains("\"Press space bar to activate siren\"", Run("show"));
		Run("space");
		// The first siren raises the level to 2, and all three raise it to 20.
		Assert.Equal(2, Vars.survivalLevelDifficulty);
		WalkTo(-6, 6, 1.5f);
		Run("space");
		WalkTo(0, -6, 1.5f);
		Run("space");
		Assert.Equal(20, Vars.survivalLevelDifficulty);
		Assert.True(Vars.timeSpawning > 170);
		Run("50*");
		Assert.True(Spawner.aliensToSpawn + Spawner.alienAgileToSpawn + Vars.enemyCount > 0);
		// Spawning is pushed near its end and the aliens and queues are cleared, so 40 frames
		// finish the countdown and complete the mission.
		Vars.timeSpawning = 0.5f;
		KillAliens();
		Spawner.aliensToSpawn = Spawner.alienAgileToSpawn = 0;
		Run("40*");
		Assert.Equal(0, Vars.timeSpawning);
		Assert.True(Vars.missionComplete);
	}

	[Fact]
	public void Survival_WavesAwayFromThePlayerWithCratesAndFriendliesAndAClearedWaveRaisesTheLevel()
	{
		Begin(1);
		Run("300*");
		Assert.Equal(2, Vars.survivalLevelDifficulty);
		GameObject[] aliens = Engine.objects.Where(o => o.name == "Alien").ToArray();
		Assert.Equal(11, aliens.Length + (int)Spawner.aliensToSpawn);
		// The spawn points lie 25 from the room centre where the player stands.
		Assert.All(aliens, a => Assert.True(Vector3.Distance(a.transform.position, Player.transform.position) > 10));
		RunUntil("", () => Screen().Contains("Weapons have been dropped"), 100);
		// && binds tighter than ||, so this counts Pickup names plus Ammo names other than the
		// placed AmmoCrate. HealthPack and MachineGunCrate match neither prefix.
		Assert.Equal(3, Engine.objects.Count(o => o.name.StartsWith("Pickup") || o.name.StartsWith("Ammo") && o.name != "AmmoCrate"));
		Assert.Equal(1, Engine.objects.Count(o => o.name.StartsWith("Friendly")));
		Run("click:350,690");
		Assert.DoesNotContain("Weapons have been dropped", Run("show"));
		RunUntil("", () => Spawner.aliensToSpawn <= 0, 100);
		KillAliens();
		Run("400*");
		Assert.Equal(3, Vars.survivalLevelDifficulty);
	}

	[Fact]
	public void Trapped_StartsAtLevelFifteenWithEveryWeapon()
	{
		Begin(2);
		Assert.Equal(15, Vars.survivalLevelDifficulty);
		Assert.Contains("texWeaponMachineGun", Run("q\nshow"));
		Assert.Contains("texWeaponShotgun", Run("q\nshow"));
		Assert.Contains("texWeaponFlameThrower", Run("q\nshow"));
		Assert.Contains("texWeaponSniper", Run("q\nshow"));
	}
}
