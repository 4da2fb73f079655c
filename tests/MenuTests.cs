/*
 * Checks the main menu's high-score list and mission buttons, and that a level stays frozen until
 * its opening menus are left.
 */
using System.Net;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Menu_ShowsTheTopTenAndEachMissionButtonLoadsItsLevel()
	{
		// A score added through the high-score service must then appear in the menu's list.
		Assert.Equal(HttpStatusCode.OK, Get("games/highscores/addscore.php?name=MenuAce&score=4242&hash=" + Md5("MenuAce4242YOUR_SECRET_KEY") + "&table=dl_evaccity1").Item1);
		Engine.LoadLevel(0);
		Assert.Contains("\"The Roswell Swarm\"", Run("show"));
		Assert.Contains("MenuAce 4242", Run("show"));
		Assert.Contains("\"One Man Army\"", Run("click:500,215\nshow"));
		int[] levels = { 3, 4, 5, 2, 1 };
		for (int i = 0; i < levels.Length; i++)
		{
			Engine.LoadLevel(0);
			// Rows are 40 apart from 235, skipping the fourth row. So i = 0 to 4 click y = 235,
			// 275, 315, 395 and 435, which load levels 3, 4, 5, 2 and 1.
			Run("click:500,215\nclick:450," + (235 + (i < 3 ? 40 * i : 40 * i + 40)));
			Assert.Equal(levels[i], Engine.loadedLevel);
		}
	}

	[Fact]
	public void LevelMenus_LeadToTheGameWhichStaysFrozenUntilBegin()
	{
		Engine.LoadLevel(3);
		Assert.Contains("\"A game by Alex Morgan and Sam Rivera\"", Run("show"));
		string hub = Run("click:730,625\nshow");
		Assert.Contains("\"High Scores\"", hub);
		Assert.Contains("Your ranking", hub);
		Assert.Contains("\"Kill 8 Hatcher Aliens\"", Run("click:600,110\nshow"));
		Assert.Contains("\"Eggs Killed: 0\"", Run("click:600,110\nshow"));
		Assert.Contains("\"ALEX MORROW\"", Run("click:600,110\nshow"));
		Run("click:600,110");
		Assert.Contains("\"WSAD to move\"", Run("click:730,625\nshow"));
		Assert.Contains("\"PRIMARY WEAPONS\"", Run("click:600,110\nshow"));
		Vector3 alien = Find("Alien").transform.position;
		Run("50*");
		// While the menus are up, 50 frames must leave the game frozen and the alien where it was.
		Assert.True(Vars.gameFreezeState);
		Assert.Equal(alien, Find("Alien").transform.position);
		Assert.Contains("texWeaponSemiAuto", Run("click:600,110\n50* show"));
		Assert.False(Vars.gameFreezeState);
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(alien, Find("Alien").transform.position);
		Assert.Contains("\"WSAD to move\"", Run("escape show"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("texWeaponSemiAuto", Run("\nescape\nshow"));
	}
}
