/*
 * Drives the game through the GameTest helpers to check rules that span several scripts: award
 * unlocks read from saved PlayerPrefs stats, their effects on mines, ammo and health packs,
 * throttled saving, weapon level-ups, shotgun reloading, explosion kill stats, room spawn lookups
 * and the score server's hash check. Each test sets prefs or fields, then calls Begin with a level
 * number, then steps frames with Run or RunUntil and reads state back through Vars, Player and
 * Spawner. Prefs must be written before Begin for the level to load them.
 */
using System.Net;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Theory]
	[InlineData("AlienTopDown001C", 10000, "awardHealth")]
	[InlineData("AlienTopDown001H", 20, "awardMortar")]
	[InlineData("AlienTopDown001J", 1000, "awardRemoteMines")]
	[InlineData("AlienTopDown001J", 2500, "awardUnlimited")]
	[InlineData("AlienTopDown001I", 1, "awardLandMines")]
	[InlineData("AlienTopDown001B", 200, "awardExtraForkLift")]
	[InlineData("AlienTopDown001G", 50, "awardSniper")]
	[InlineData("AlienTopDown001E", 8, "awardMachineGun")]
	[InlineData("AlienTopDown001F", 30, "awardShotgun")]
	[InlineData("AlienTopDown001D", 100, "awardFlameThrower")]
	public void Awards_UnlockAtTheirThresholdAndNotBelowNorInTrapped(string key, int threshold, string award)
	{
		// Each row runs three cases. One below the threshold on level 1 stays locked, the
		// threshold on level 2 stays locked, and the threshold on level 1 unlocks. For awardMortar
		// the three values are 19, 20 and 20.
		foreach ((int value, int level, bool unlocked) in new[] { (threshold - 1, 1, false), (threshold, 2, false), (threshold, 1, true) })
		{
			PlayerPrefs.SetInt(key, value);
			Begin(level);
			// The award flag is read by reflection, so one test body can check whichever
			// VariableScript field the data row names.
			Assert.Equal(unlocked, (bool)typeof(VariableScript).GetField(award).GetValue(Vars));
		}
	}

	[Fact]
	public void AwardEffects_ChangeMinesAmmoAndHealthPacks()
	{
		PlayerPrefs.SetInt("AlienTopDown001H", 20);
		PlayerPrefs.SetInt("AlienTopDown001J", 2500);
		PlayerPrefs.SetInt("AlienTopDown001I", 1);
		PlayerPrefs.SetInt("AlienTopDown001C", 10000);
		Begin(1);
		Assert.Equal(15, Player.mineMortarRemaining);
		Assert.Equal(10, Player.mineRemoteRemaining);
		Assert.Equal(25, Player.mineGrenadeRemaining);
		// With the unlimited award the shown ammo text is 99 with nothing after the slash, and the
		// rifle's reserve reads 999.
		Assert.Contains("\"99 / \"", Run("show"));
		Assert.Equal(999, Player.clipSizeRifleRemaining);
		Player.health = 1000;
		// The health pickup at (-8, 8) takes health from 1000 to 2000 with the health award,
		// against 1500 without it in WorldTests.
		WalkTo(-8, 8, 1);
		Assert.Equal(2000, Player.health);
	}

	[Fact]
	public void SaveGame_WritesAtMostEveryTwoSeconds()
	{
		Begin(1);
		Vars.statForkLiftKillCount = 3;
		// The first of two quick saves writes the kill count 3. The count then becomes 4, but the
		// next saves come within two seconds and leave 3 stored. Only after 100 more frames does a
		// save write 4.
		Run("p\np");
		Assert.Equal(3, PlayerPrefs.GetInt("AlienTopDown001B"));
		Vars.statForkLiftKillCount = 4;
		Run("\np\np");
		Assert.Equal(3, PlayerPrefs.GetInt("AlienTopDown001B"));
		Run("100*\np\np");
		Assert.Equal(4, PlayerPrefs.GetInt("AlienTopDown001B"));
	}

	[Fact]
	public void WeaponLevels_TrappedLevelsUpFourTimesAndPickupsRaiseLevelsWithReloadSteps()
	{
		// Level 2 starts with the machine gun at damage level 4 and reload level 2, and with
		// larger ammo reserves than level 1.
		Begin(2);
		Assert.Equal(4, Vars.machineGunDamageLevel);
		Assert.Equal(2, Vars.machineGunReloadLevel);
		Assert.Equal(350, Player.clipSizeRifleRemaining);
		Assert.Equal(150, Player.clipSizeShotgunRemaining);
		Assert.Equal(120, Player.clipSizeSniperRemaining);
		Assert.Equal(2500, Player.clipSizeFlameThrowerMax);
		Assert.Contains("\"72 / 350\"", Run("q\nshow"));
		// Six pickups take damage from 4 to 9 but reload only from 2 to 3, so reload rises in
		// steps rather than with every pickup.
		for (int i = 0; i < 6; i++)
		{
			Object.Instantiate(Vars.objPickupWeaponMachineGun, Player.transform.position, Quaternion.identity);
			Run("\n");
		}
		Assert.Equal(9, Vars.machineGunDamageLevel);
		Assert.Equal(3, Vars.machineGunReloadLevel);
		Assert.Equal(999, Player.clipSizeRifleRemaining);
	}

	[Fact]
	public void Bullets_DealMoreDamageAtHigherWeaponLevels()
	{
		Begin(1);
		Vars.machineGunDamageLevel = 2;
		AIScript alien = Spawn(Spawner.objSpawnAlienStrong, 5, 0);
		Run("5*");
		// Health is read after five settling frames, so only the single bullet's hit is measured:
		// 6 at damage level 2, to 3 decimal places.
		float health = alien.health;
		Object.Instantiate(Vars.objPlayerBulletMachineGun, new Vector3(4, 0, 0), Quaternion.LookRotation(new Vector3(1, 0, 0)));
		Run("\n");
		Assert.Equal(health - 6, alien.health, 3);
	}

	[Fact]
	public void Shotgun_ReloadsOneShellAtATime()
	{
		Begin(2);
		// Two weapon switches with q land on the shotgun, which the shown texture name confirms.
		Run("q\n\nq\n");
		Assert.Contains("texWeaponShotgun", Run("show"));
		RunUntil("mouse0", () => Player.clipSizeShotgun == 0, 400);
		Run("20*");
		// After the clip is emptied, 20 idle frames load only 1 to 3 shells. The full reload then
		// draws exactly the maximum clip from the 150 reserve.
		Assert.InRange(Player.clipSizeShotgun, 1, 3);
		RunUntil("", () => Player.clipSizeShotgun == Player.clipSizeShotgunMax, 400);
		Assert.Equal(150 - Player.clipSizeShotgunMax, Player.clipSizeShotgunRemaining);
	}

	[Fact]
	public void Explosions_ThatKillNobodyRecordNoKills()
	{
		Begin(1);
		// The mortar, mines and grenade go off where no alien stands, so the
		// largest-single-explosion stat must stay 0.
		Run("e\n\ne\n\nmouse1\n\nleft_ctrl\n10*");
		Assert.NotNull(Find("parMortarExplode"));
		Assert.Equal(0, Vars.statLargestSingleExplosionKills);
	}

	[Fact]
	public void Rooms_WithTheirDefaultSlotsRunWithoutErrors()
	{
		Begin(1);
		// A RoomScript with default arrays goes on the player, slot 16 is filled, and the scene
		// trigger is destroyed, so only this room becomes current.
		RoomScript room = Find("Player").AddComponent<RoomScript>();
		room.objRoomSpawnPositions[16] = Find("SpawnPosition0");
		Object.Destroy(Find("RoomTrigger"));
		Run("");
		Vars.objCurrentRoom = room.gameObject;
		Run("5*");
		Assert.True(Vars.objSpawnPositions[16] == Find("SpawnPosition0"));
		for (int i = 0; i < 17; i++)
		{
			// All 17 slots get far objects on a 20-unit circle around the player, 20 degrees
			// apart.
			room.objRoomSpawnPositions[i] = room.objCrateWeaponSpawnPositions[i] = room.objCivillianSpawnPositions[i] = new GameObject("Far" + i);
			room.objRoomSpawnPositions[i].transform.position = Player.transform.position + Quaternion.AngleAxis(i * 20, Vector3.up) * new Vector3(0, 0, 20);
		}
		Run("");
		Spawner.aliensToSpawn = 100;
		Vars.enemyCountMax = 1000;
		foreach (string search in new[] { "HandleSpawning", "FindRandomWeaponPosition", "FindRandomCivillianPosition", "FindRandomFriendlySpawnPosition" })
		{
			for (int i = 0; i < 100; i++)
			{
				// Each private spawn or position-finding method is invoked 100 times by
				// reflection. The test passes if none of them throws.
				typeof(SpawnMasterScript).GetMethod(search, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Spawner, null);
			}
		}
	}

	[Fact]
	public void ScoreServer_RefusesAWrongHash()
	{
		// The first request hashes a score of 1 but sends 99999, so it is refused as Forbidden.
		// The second hashes the same name and score it sends.
		Assert.Equal(HttpStatusCode.Forbidden, Get("games/highscores/addscore.php?name=Cheat&score=99999&hash=" + Md5("Cheat1YOUR_SECRET_KEY") + "&table=dl_evaccity2").Item1);
		Assert.Equal(HttpStatusCode.OK, Get("games/highscores/addscore.php?name=Fair&score=7&hash=" + Md5("Fair7YOUR_SECRET_KEY") + "&table=dl_evaccity2").Item1);
		(HttpStatusCode status, string list) = Get("games/highscores/topten_and_myranking.php?name=Fair&score=7&table=dl_evaccity2");
		Assert.Contains("Fair 7", list);
		Assert.DoesNotContain("Cheat", list);
	}
}
