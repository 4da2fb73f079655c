/*
 * Checks pausing, the shop, death with high-score entry, and saved statistics and awards, all
 * driven by Run input. Assertions read Time.timeScale, Vars and PlayerPrefs, and the text that Run
 * returns.
 */
using System;
using UnityEngine;
using Xunit;

public class FlowTests : GameTest
{
	[Fact]
	public void PauseAndShop_StopTimeAndBuyOnlyWithEnoughMoney()
	{
		Begin(1);
		Assert.Contains("\"Game Paused\"", Run("p show"));
		Vector3 at = Player.transform.position;
		Run("20* d");
		Assert.Equal(at, Player.transform.position);
		Run("p\n20* d");
		Assert.NotEqual(at, Player.transform.position);
		Assert.Contains("\"Cost $250\"", Run("u\nshow"));
		Assert.Equal(0, Time.timeScale);
		Run("click:500,215\n");
		Assert.False(Vars.shotgunPurchased);
		Run("click:300,555\nclick:300,555\nclick:300,555\nclick:300,555\n");
		Assert.Equal(310, Vars.money);
		Assert.Equal(5, Vars.survivalLevelDifficulty);
		Run("click:500,215\nclick:500,155\n");
		Assert.True(Vars.shotgunPurchased);
		Assert.Equal(10, Vars.money);
		Assert.Contains("texWeaponShotgun", Run("u\n\nshow"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("\"40 / \"", Run("q\nr\n100*\nshow"));
	}

	[Fact]
	public void DeathAndHighScore_SubmitsTheTypedNameAndReturnsToTheMenu()
	{
		// The name ends in up to four digits of the process id. For id 12345 it is Dead2345, which
		// is eight characters.
		string name = "Dead" + Environment.ProcessId % 10000;
		Begin(1);
		Player.health = 0;
		Run("170*");
		UnityEngine.Object.Instantiate(Vars.sndDeathAlien, Vector3.zero, Quaternion.identity);
		Assert.DoesNotContain("SUBMIT HIGH SCORE", Run("show"));
		Assert.Contains("\"SUBMIT HIGH SCORE\"", Run("10*\nshow"));
		string typed = name + "ABCDEFGHIJKLMNOP";
		// The field keeps only the first 15 characters, so Dead2345 followed by ABCDEFGHIJKLMNOP
		// shows Dead2345ABCDEFG. The next Run's 7 backspaces then leave Dead2345.
		Assert.Contains("field 377,204 200x30 \"" + typed.Substring(0, 15) + "\"", Run("type:" + new string('\b', 15) + typed + "\nshow"));
		Run("type:" + new string('\b', 15 - name.Length) + "\n");
		string submitted = Run("click:500,110\n\n\nshow");
		Assert.Contains("\"SCORE SUBMITTED\"", submitted);
		Assert.Contains(name + " 0", submitted);
		Run("click:500,110\n");
		Assert.Equal(0, Engine.loadedLevel);
		Assert.Contains(name + " 0", Run("\nshow"));
	}

	[Fact]
	public void StatsAndAwards_AreSavedLoadedAndUnlockedInSpanishToo()
	{
		// Starts one kill short of 10000, so the next kill unlocks the award and stores 10000.
		PlayerPrefs.SetInt("AlienTopDown001C", 9999);
		Begin(1);
		Assert.False(Vars.awardHealth);
		Run("50*");
		AIScript alien = Spawn(Spawner.objSpawnAlien, 4, 0);
		RunUntil("mouse0", () => alien == null, 200);
		Assert.Contains("\"AWARD UNLOCKED - 10,000 ALIENS KILLED\"", Run("\nshow"));
		Assert.True(Vars.awardHealth);
		Assert.Equal(10000, PlayerPrefs.GetInt("AlienTopDown001C"));
		Engine.LoadLevel(1);
		Vars.isSpanish = true;
		Assert.Contains("\"Un juego por Alex Morgan y Sam Rivera\"", Run("show"));
		Assert.Contains("\"Logrado - paquetes de vida otorgan doble energia\"", Run("click:730,625\nclick:600,110\nshow"));
		Assert.Contains("\"Total de alienigenas destruidos: 10000\"", Run("click:600,110\nshow"));
	}
}
