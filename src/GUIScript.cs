/*
 * Draws every screen of the game with Unity's immediate-mode GUI and, each frame, updates the
 * timers and flags that choose which screen that is. Unity calls OnGUI, which picks one
 * full-screen page (startup, high-score entry, high scores, awards, stats, credits and two
 * instruction pages) from a set of bool flags, checked in a fixed order. If none is set, it draws
 * the in-game display, with either the pause box or the upgrade shop over it. Button handlers only
 * flip those flags or change values on the shared AIScript and VariableScript. Update then turns
 * the flags into gameFreezeState and Time.timeScale, handles the p, u, escape and Enter keys, and
 * opens the high-score page a few seconds after the player's AIScript is gone.
 */
using UnityEngine;
public class GUIScript : MonoBehaviour
{
	/// <summary>
	/// Found by tag in Start and used only to reach its AIScript.
	/// </summary>
	GameObject playerObject;
	
	/// <summary>
	/// Set once in Start. Unity's overloaded == makes a destroyed component compare equal to null,
	/// so GUIinGame and Update both read a null here as the player being gone.
	/// </summary>
	AIScript ptrScriptAI;
	/// <summary>
	/// The VariableScript held by the player's AIScript. Nearly all the text, skins, textures,
	/// stats and game flags read and written here live on it.
	/// </summary>
	VariableScript ptrScriptVariable;
	string stringGUIinput;
	
	/// <summary>
	/// Counts seconds after ptrScriptAI becomes null; Update stops it at 3.5, when the high-score
	/// page opens.
	/// </summary>
	float timeSincePlayerDeath;
	
	/// <summary>
	/// Starts true, so the first frame shows the startup page; only that page's Start button clears
	/// it.
	/// </summary>
	bool guiStartupState = true;
	
	public string modeTitle = "The Roswell Swarm";
	
	/// <summary>
	/// Scratch integer, reused for the reload percentage in GUIinGame and for the new difficulty
	/// level in GUIupgrade.
	/// </summary>
	int i;
	int j;
	
	/// <summary>
	/// 0 until a score submission is asked for, by button or by Enter; set to 1 after that, and
	/// nothing here sets it back.
	/// </summary>
	float scoreSubmitState;
	/// <summary>
	/// Makes the weapon-drop sound play once for each visible phase of the blinking notice.
	/// </summary>
	bool weaponDropSoundState;
	
	/// <summary>
	/// Flipped by the u key; while true, the shop is drawn over the in-game display and time is
	/// stopped.
	/// </summary>
	bool upgradeMenuDisplay;
	
	/// <summary>
	/// Set once by Update after the player is gone; it outranks every other page except the startup
	/// page in OnGUI.
	/// </summary>
	bool highscoreSubmitDisplayState;
	
	//gui
	bool pauseState;
	/// <summary>
	/// Each of these selects one full-screen page. Handlers clear one flag and set another to move
	/// between pages, and OnGUI draws only the first true one in its order.
	/// </summary>
	bool guiStartState;
	bool guiAwardState;
	bool guiStatState;
	bool guiInstructionState;
	bool guiInstruction2State;
	bool guiCreditsState;
	
	/// <summary>
	/// Scratch values for the number, second number and price being worked out; each block sets
	/// them before it uses them.
	/// </summary>
	float tempValue;	
	float tempValue2;
	float tempCost;
	
	/// <summary>
	/// Shared layout cursor. GUIaward and GUIstats set it, and the helpers they call move it down
	/// row by row, so the helpers only lay out right after their caller.
	/// </summary>
	float posX;
	float posX2;
	float posY;
	float posYincrease;
	
	/// <summary>
	/// Holds the weapon icon and then the mine icon within one frame. It is a field, so a block
	/// whose branches all fail draws the last texture set.
	/// </summary>
	Texture weaponTexture;
	
	Vector3 tempVector2;
	Vector3 tempVector;
	
	// Use this for initialization
	void Start ()
	{
		// Needs an object tagged Player with an AIScript to exist when Start runs; otherwise the
		// GetComponent call or the next line fails.
		playerObject = GameObject.FindWithTag("Player");
		
		//find scripts
  		ptrScriptAI = (AIScript)playerObject.GetComponent(typeof(AIScript));
  		
  		ptrScriptVariable = ptrScriptAI.ptrScriptVariable;
	}
	
	void GUIinGame ()
	{
		// The player is gone: draw no HUD, and leave the screen to the death timer in Update.
		if (ptrScriptAI == null)
		{
			return;
		}
		
		string tempString = "";
		
		// Health panel at the bottom left, score panel at the top left and music panel at the top
		// right; the bottom one is anchored to Screen.height so it follows the window size.
		GUI.DrawTexture(new Rect(0,Screen.height-209,384,209),ptrScriptVariable.UIhealth);
		GUI.DrawTexture(new Rect(0,0,93,57),ptrScriptVariable.UIscore);	
		GUI.DrawTexture(new Rect(Screen.width-92,0,92,57),ptrScriptVariable.UImusic);	
		
		//health number
		
		tempValue = ptrScriptAI.health/25;
		// The mission banner is drawn above the health digits, but only when missionComplete is
		// set; escape is also ignored in Update at that point.
		if (ptrScriptVariable.missionComplete == true)
		{
			GUI.Label (new Rect(Screen.width/2-50,25,200,200), "Mission Complete");
			GUI.Label (new Rect(Screen.width/2-75,40,200,200), "press escape to return to main menu");
		}
		// The shown health is health/25, and its x moves left as it gains digits so the number
		// stays centred. Example: health 2000 gives 80, two digits, drawn at x 21.
		if (tempValue < 10)
		{
			GUI.Label (new Rect(25,Screen.height-209+52,300,54), ""+(int)(ptrScriptAI.health/25));
		}
		else if (tempValue < 100)
		{
			GUI.Label (new Rect(21,Screen.height-209+52,300,54), ""+(int)(ptrScriptAI.health/25));
		}
		else
		{
			GUI.Label (new Rect(15,Screen.height-209+52,300,54), ""+(int)(ptrScriptAI.health/25));
		}
		
		//weapon display---------------------------------------------------------------------------------------
		
		//get the texture
		if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponShortBurst)
		{
			// The semi-auto has no level, so its number stays empty; each other weapon shows its
			// level + 1, so level 0 reads "1".
			tempString = "";
			weaponTexture = ptrScriptVariable.texWeaponSemiAuto;
		}
		if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponRifle)
		{
			// With awardUnlimited set, the ammo fields are written again on every GUI pass, so the
			// count never goes down.
			tempString = ""+(ptrScriptVariable.machineGunDamageLevel+1);
			weaponTexture = ptrScriptVariable.texWeaponMachineGun;
			if (ptrScriptVariable.awardUnlimited == true)
			{
				ptrScriptAI.clipRemaining = 999;
			}
		}
		if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponShotgun)
		{
			tempString = ""+(ptrScriptVariable.shotGunClipSizeLevel+1);
			weaponTexture = ptrScriptVariable.texWeaponShotgun;
			if (ptrScriptVariable.awardUnlimited == true)
			{
				ptrScriptAI.clipRemaining = 400;
			}
		}
		if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponFlameThrower)
		{
			tempString = ""+(ptrScriptVariable.flameThrowerDamageLevel+1);
			weaponTexture = ptrScriptVariable.texWeaponFlameThrower;
			if (ptrScriptVariable.awardUnlimited == true)
			{
				ptrScriptAI.clipSize = 6000;
			}
		}
		if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponSniper)
		{
			tempString = ""+(ptrScriptVariable.sniperDamageLevel+1);
			weaponTexture = ptrScriptVariable.texWeaponSniper;
			if (ptrScriptVariable.awardUnlimited == true)
			{
				ptrScriptAI.clipRemaining = 300;
			}
		}
		
		//display the number
		if (tempString.Length > 1)
		{
			// A two-digit level such as "10" is drawn 4 px further left than a single digit.
			GUI.Label (new Rect(131,Screen.height-52,300,54), tempString);
		}
		else
		{
			GUI.Label (new Rect(135,Screen.height-52,300,54), tempString);
		}
		
		//put the texture on the gui
		
		if (weaponTexture != null)
		{
			// 64x64 icon placed just right of the level number.
			GUI.DrawTexture(new Rect(156,Screen.height-65,64,64),weaponTexture);
		}
		
		//-------------------------------------------------------------------------------------
		
		//reload time
		i = (int)(100 - ((ptrScriptAI.reloadDelay)*100)/ptrScriptAI.reloadDelayMax);
		
		// Percentage of the reload done: 100 - reloadDelay*100/reloadDelayMax. Example: delay 0.3
		// of 1.2 gives 100 - 25 = 75, shown as "75%". The shotgun never shows this; it falls
		// through to its ammo count.
		if (ptrScriptAI.reloadDelay > 0 && ptrScriptAI.selectedWeapon != ptrScriptAI.weaponShotgun)
		{
			if (i < 10)
			{
				// Values below 10 get a leading zero so the width stays the same, e.g. 5 shows
				// "05%"; the Min keeps it at most 99.
				GUI.Label (new Rect(235,Screen.height-43,300,40), "0"+Mathf.Min(i,99)+"%");
			}
			else
			{
				GUI.Label (new Rect(235,Screen.height-43,300,40), ""+Mathf.Min(i,99)+"%");
			}
		}
		else 
		if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponShortBurst)
		{
			// The semi-auto shows its clip and an infinity icon in place of a reserve count.
			GUI.Label (new Rect(235,Screen.height-43,300,40), ""+ptrScriptAI.clipSize+" / ");
			
			GUI.DrawTexture(new Rect(264,Screen.height-34,14,9),ptrScriptVariable.texInfinity);
		}
		else if (ptrScriptAI.selectedWeapon == ptrScriptAI.weaponFlameThrower)
		{
			// Flame-thrower fuel is shown from clipSize alone; four-digit values move 5 px left.
			if (ptrScriptAI.clipSize >= 1000)
			{
				GUI.Label (new Rect(230,Screen.height-43,300,40), ""+ptrScriptAI.clipSize+" ml");
			}
			else
			{
				GUI.Label (new Rect(235,Screen.height-43,300,40), ""+ptrScriptAI.clipSize+" ml");
			}
		}
		else
		{	
			// Any other weapon shows clip / reserve, moved 4 px left once the reserve reaches
			// three digits.
			if (ptrScriptAI.clipRemaining < 100)
			{
				GUI.Label (new Rect(235,Screen.height-43,300,40), ""+ptrScriptAI.clipSize+" / "+ptrScriptAI.clipRemaining+"");
			}
			else
			{
				GUI.Label (new Rect(231,Screen.height-43,300,40), ""+ptrScriptAI.clipSize+" / "+ptrScriptAI.clipRemaining+"");
			}
		}
		
		//mine display---------------------------------------------------------------------------------------
		
		//get the texture
		if (ptrScriptAI.selectedMine == ptrScriptAI.mineMortar)
		{
			// Same scheme as the weapons: the number left for the selected mine type, plus its
			// icon.
			tempString = ""+(ptrScriptAI.mineMortarRemaining);
			weaponTexture = ptrScriptVariable.texWeaponMortar;
		}
		if (ptrScriptAI.selectedMine == ptrScriptAI.mineGrenade)
		{
			tempString = ""+(ptrScriptAI.mineGrenadeRemaining);
			weaponTexture = ptrScriptVariable.texWeaponLandMine;
		}
		if (ptrScriptAI.selectedMine == ptrScriptAI.mineRemote)
		{
			tempString = ""+(ptrScriptAI.mineRemoteRemaining);
			weaponTexture = ptrScriptVariable.texWeaponRemoteMine;
		}
		
		//put the texture on the gui
		
		if (weaponTexture != null)
		{
			// The mine icon is drawn at x 290, right of the reload or ammo text.
			GUI.DrawTexture(new Rect(290,Screen.height-65,64,64),weaponTexture);
		}
		
		//display the number
		if (tempString.Length > 1)
		{
			// A two-digit count moves 5 px left, like the weapon level.
			GUI.Label (new Rect(348,Screen.height-43,300,40), tempString);
		}
		else
		{
			GUI.Label (new Rect(353,Screen.height-43,300,40), tempString);
		}
		
		//-------------------------------------------------------------------------------------
		
		//kill counter
		
		GUI.skin = ptrScriptVariable.guiSkinScore;
		
		// The top-left counter depends on the mode: civilians still to rescue (goal minus saved),
		// survivors remaining, or else the current score.
		if (ptrScriptVariable.gameMode == ptrScriptVariable.isMissionRescueMode)
		{
			tempValue = ptrScriptVariable.civilliansToRescueGoal - ptrScriptVariable.civilliansSaved;
			GUI.Label (new Rect(18,10+1,300,40), ""+tempValue);
		}
		else if (ptrScriptVariable.gameMode == ptrScriptVariable.isMissionExtractMode)
		{
			GUI.Label (new Rect(18,10+1,300,40), ""+ptrScriptVariable.survivorsRemaining);
		}
		else
		{
			GUI.Label (new Rect(18,10+1,300,40), ""+ptrScriptVariable.currentScore);
		}
		
		GUI.skin = ptrScriptVariable.guiSkinNormal;
		
		// Reads musicVolume and writes it back every pass, so the slider both shows and sets it,
		// within 0 to 1.
		ptrScriptVariable.musicVolume = GUI.VerticalSlider(new Rect(Screen.width-34, 10, 15, 36),ptrScriptVariable.musicVolume, 0, 1);
		
		//gui white
		GUI.skin = ptrScriptVariable.guiSkinMenuWhite;
		
		//weapon text
		if(Time.timeScale > 0)
		{
			// The award text shows while its timer is above zero. While time is stopped the timer
			// is zeroed, so pausing drops the message rather than holding it.
			if (ptrScriptVariable.GUIawardTextState > 0)
			{
				GUI.Label (new Rect(100,0,450,209), ptrScriptVariable.GUIawardText);
			}
		}
		else
		{
			ptrScriptVariable.GUIawardTextState = 0;
		}
		
		//gui white
		GUI.skin = ptrScriptVariable.guiSkinMenuWhite;
		
		
		// Only one bottom-left notice shows at a time: the weapon-drop notice first, then the
		// radar hint while hatchers remain, then the weapon level text while its timer runs.
		if (ptrScriptVariable.GUIweaponDropState > 0)
		{
			if (ptrScriptVariable.GUIweaponDropDisplayState > 0.4f)
			{
				if (weaponDropSoundState == false)
				{
					weaponDropSoundState = true;
					Instantiate(ptrScriptVariable.sndYes, Vector3.zero, Quaternion.identity);
				}
				GUI.Label (new Rect(130,Screen.height-100,250,209), ptrScriptVariable.strTxtWeaponsHaveBeen);
				
				GUI.skin = ptrScriptVariable.guiSkinMenuYellow;
				// The Spanish lead-in is longer, so the weapons word starts at x 260 rather than
				// 232; the health word stays at 310 in both.
				if (ptrScriptVariable.isSpanish == false)
				{
					GUI.Label (new Rect(232,Screen.height-82,250,209), ptrScriptVariable.strTxtWeapons);
					GUI.skin = ptrScriptVariable.guiSkinMenuBlue;
					GUI.Label (new Rect(310,Screen.height-82,250,209), ptrScriptVariable.strTxtHealth);
				}
				else
				{
					GUI.Label (new Rect(260,Screen.height-82,250,209), ptrScriptVariable.strTxtWeapons);
					GUI.skin = ptrScriptVariable.guiSkinMenuBlue;
					GUI.Label (new Rect(310,Screen.height-82,250,209), ptrScriptVariable.strTxtHealth);
				}
			}
			else
			{
				if (weaponDropSoundState == true)
				{
					weaponDropSoundState = false;
				}
			}
			GUI.skin = ptrScriptVariable.guiSkinMenuWhite;
			// The ok button shows through both phases of the blink; clicking it ends the notice.
			if (GUI.Button(new Rect(295,Screen.height-100,140,60),"ok"))
			{
				ptrScriptVariable.GUIweaponDropState = 0;
			}
		}
		else if (ptrScriptVariable.enemyHatcherCount > 0)
		{
			// Shown only while the weapon-drop notice is not up.
			GUI.Label (new Rect(130,Screen.height-100,180,209), ptrScriptVariable.strTxtUseYourRadarToLocate);
		}
		else if (ptrScriptVariable.GUIweaponLevelTextState > 0f)
		{
			// Shown only when neither notice above applies and the level-text timer in Update has
			// not run out.
			GUI.Label (new Rect(130,Screen.height-80,250,209), ""+ptrScriptVariable.GUIweaponLevelText);
		}
		
		GUI.skin = ptrScriptVariable.guiSkinNormal;
	}
	
	void GUIstartup()
	{
		// A 750x600 group centred on the screen; every later Rect in the group is relative to its
		// top left.
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIstart);
			
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		GUI.Label (new Rect(228,35,400,200), ptrScriptVariable.strTxtAGameBy);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		// Hands over to the high-scores page, which OnGUI draws from the next frame on.
		if (GUI.Button(new Rect(590,534,140,60), ptrScriptVariable.strTxtStart))
		{
			guiStartupState = false;
			guiStartState = true;
		}
		
		GUI.EndGroup();
	}
	
	void GUIcredits()
	{
		float lineOffset;
		
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
	
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		// Page tabs: Stats and High Scores replace this page with theirs.
		if (GUI.Button(new Rect(228,21,140,60), ptrScriptVariable.strTxtStats))
		{
			guiCreditsState = false;
			guiStatState = true;
		}
		if (GUI.Button(new Rect(458,21,160,60), ptrScriptVariable.strTxtHighScores))
		{
			guiCreditsState = false;
			guiStartState = true;
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		// Once a game has started, this button only closes the menu; before that, it opens the
		// first instruction page.
		if (ptrScriptVariable.gameStartState == true)
		{
			if (GUI.Button(new Rect(590,534,160,60), ptrScriptVariable.strTxtResumeGame))
			{
				guiStartState = false;
				guiCreditsState = false;
			}
		}
		else
		{
			if (GUI.Button(new Rect(590,534,140,60), ptrScriptVariable.strTxtNewGame))
			{
				guiInstructionState = true;
				guiStartState = false;
				guiCreditsState = false;
			}
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		
		// Rows are lineOffset apart; the skipped multiples leave blank lines between the headings.
		posX = 286;
		posY = 130;
		lineOffset = 25;
		GUI.Label (new Rect(posX+22,posY,200,200), ptrScriptVariable.strTxtCredits);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		posY -= 5;
		
		// Each heading is followed by its names on the next rows.
		GUI.Label (new Rect(posX+17,posY+(lineOffset*2),250,200), ptrScriptVariable.strTxtProgramming);
		GUI.Label (new Rect(posX+5,posY+(lineOffset*2)+lineOffset,250,200), "ALEX MORROW");
		
		GUI.Label (new Rect(posX+32,posY+(lineOffset*2)+lineOffset*3,250,200), ptrScriptVariable.strTxtArtwork);
		GUI.Label (new Rect(posX+2,posY+(lineOffset*2)+lineOffset*4,250,200), "SAM KESTREL");
		
		GUI.Label (new Rect(posX+18,posY+(lineOffset*2)+lineOffset*6,250,200), ptrScriptVariable.strTxtGameDesign);
		GUI.Label (new Rect(posX+2,posY+(lineOffset*2)+lineOffset*7,250,200), "SAM KESTREL");
		GUI.Label (new Rect(posX+5,posY+(lineOffset*2)+lineOffset*8,250,200), "ALEX MORROW");
		
		GUI.Label (new Rect(posX+42,posY+(lineOffset*2)+lineOffset*10,250,200), ptrScriptVariable.strTxtMusic);
		GUI.Label (new Rect(posX-6,posY+(lineOffset*2)+lineOffset*11,250,200), "CHRIS HALDEN");
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20Red;
		
		// The names are drawn again in the red skin at the same Rects, so the second, red copy
		// covers the first.
		GUI.Label (new Rect(posX+5,posY+(lineOffset*2)+lineOffset,250,200), "ALEX MORROW");
		GUI.Label (new Rect(posX+2,posY+(lineOffset*2)+lineOffset*4,250,200), "SAM KESTREL");
		GUI.Label (new Rect(posX+2,posY+(lineOffset*2)+lineOffset*7,250,200), "SAM KESTREL");
		GUI.Label (new Rect(posX+5,posY+(lineOffset*2)+lineOffset*8,250,200), "ALEX MORROW");
		GUI.Label (new Rect(posX-6,posY+(lineOffset*2)+lineOffset*11,250,200), "CHRIS HALDEN");
		
		GUI.EndGroup();
	}
	
	void GUIinstruction()
	{
		float lineOffset;
		float lineOffsetB;
		
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		// Next goes to the second instruction page; Back goes to the high-scores page.
		if (GUI.Button(new Rect(458,21,140,60), ptrScriptVariable.strTxtNext))
		{
			guiInstruction2State = true;
			guiInstructionState = false;
		}
		if (GUI.Button(new Rect(228,21,140,60), ptrScriptVariable.strTxtBack))
		{
			guiInstructionState = false;
			guiStartState = true;
		}
		
		// A 37 px gap sits under the title, then rows are 22 px apart.
		posX = 240;
		posY = 110;
		lineOffset = 22;
		lineOffsetB = 37;
		GUI.Label (new Rect(posX,posY,200,200), ptrScriptVariable.strTxtInstructions);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont16;
		
		// Full instruction lines in the base skin; the keys are drawn again on top of them below.
		GUI.Label (new Rect(posX,posY+(lineOffsetB),250,200), ptrScriptVariable.strTxtWSAD);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset,250,200), ptrScriptVariable.strTxtSHIFT);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*2,250,200), ptrScriptVariable.strTxtLCLICK);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*3,500,200), ptrScriptVariable.strTxtRCLICK);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*4,250,200), ptrScriptVariable.strTxtRToReload);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*5,250,200), ptrScriptVariable.strTxtQToSwitch);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*6,250,200), ptrScriptVariable.strTxtEToSwitch);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*7,250,200), ptrScriptVariable.strTxtFToEnter);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*8,300,200), ptrScriptVariable.strTxtLEFTCTRL);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*9,250,200), ptrScriptVariable.strTxtESC);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont16;
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*10,250,200), ptrScriptVariable.strTxtCollectSameWeapon);
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		GUI.skin = ptrScriptVariable.guiSkinMenuRed2;
		
		// The red skin redraws just the key names over the start of each line, so only the key is
		// red. The Spanish text uses its own key names for SHIFT, clicks and CTRL.
		if (ptrScriptVariable.isSpanish == false)
		{
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset,200,200), "SHIFT");
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*2,200,200), "L CLICK");
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*3,200,200), "R CLICK or SPACE");
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*8,200,200), "LEFT CTRL");
		}
		else
		{
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset,200,200), "MAYUS");
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*2,200,200), "CLIC IZQUIERDO");
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*3,200,200), "CLIC DERECHO");
			GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*8,200,200), "CTRL IZQUIERDO");
		}
		// These keys are the same in both languages.
		GUI.Label (new Rect(posX,posY+(lineOffsetB),200,200), "WSAD");
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*4,200,200), "R");
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*5,200,200), "Q");
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*6,200,200), "E");
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*7,200,200), "F");
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*9,200,200), "ESC");
		
		posY += 9;
		GUI.skin = ptrScriptVariable.guiSkinMenuFont16;
		// Legend rows use fractional steps (11.5, 12.2, 12.9) to sit closer together. Each starts
		// with "\n", so its text falls one line under the rect's top.
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*11.5f,250,200), ptrScriptVariable.strTxtUseYourRadarToFind+":");
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*11.5f,280,200), "\n"+ptrScriptVariable.strTxtWeaponsDots);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*12.2f,250,200), "\n"+ptrScriptVariable.strTxtHealthDots);
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*12.9f,250,300), "\n"+ptrScriptVariable.strTxtSpecialDots);
		
		// The same legend strings are redrawn in yellow, blue and red over the base copies, giving
		// each marker type its colour.
		GUI.skin = ptrScriptVariable.guiSkinMenuYellow;
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*11.5f,280,200), "\n"+ptrScriptVariable.strTxtWeaponsDots);
		GUI.skin = ptrScriptVariable.guiSkinMenuBlue;
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*12.2f,250,200), "\n"+ptrScriptVariable.strTxtHealthDots);
		GUI.skin = ptrScriptVariable.guiSkinMenuRed2;
		GUI.Label (new Rect(posX,posY+(lineOffsetB)+lineOffset*12.9f,250,300), "\n"+ptrScriptVariable.strTxtSpecialDots);
		
		GUI.EndGroup();
	}
	
	void GUIinstructionA()
	{
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
	
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		// Both buttons set gameStartState and close this page, so OnGUI falls through to the
		// in-game display. Once no page flag is set, Update also clears gameFreezeState and time
		// runs.
		if (ptrScriptVariable.gameStartState == true)
		{
			if (GUI.Button(new Rect(458,21,140,60), ptrScriptVariable.strTxtResume))
			{
				ptrScriptVariable.gameStartState = true;
				guiInstruction2State = false;
			}
		}
		else
		{
			if (GUI.Button(new Rect(458,21,140,60), ptrScriptVariable.strTxtBegin))
			{
				ptrScriptVariable.gameStartState = true;
				guiInstruction2State = false;
			}
		}
		// Back returns to the first instruction page.
		if (GUI.Button(new Rect(228,21,140,60), ptrScriptVariable.strTxtBack))
		{
			guiInstruction2State = false;
			guiInstructionState = true;
		}
		
		// Primary weapon rows are 30 px apart under 64 px icons, so the icons overlap; secondary
		// weapons start 200 px lower.
		posX = 255;
		posY = 126;
		
		GUI.Label (new Rect(posX,posY,300,200), ptrScriptVariable.strTxtPrimaryWeapons);
		
		GUI.Label (new Rect(posX,posY+200,300,200), ptrScriptVariable.strTxtSecondaryWeapons);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		GUI.DrawTexture(new Rect(posX,posY+20,64,64),ptrScriptVariable.texWeaponSemiAuto);
		
		GUI.DrawTexture(new Rect(posX,posY+50,64,64),ptrScriptVariable.texWeaponMachineGun);

		GUI.DrawTexture(new Rect(posX,posY+80,64,64),ptrScriptVariable.texWeaponShotgun);

		GUI.DrawTexture(new Rect(posX,posY+110,64,64),ptrScriptVariable.texWeaponSniper);

		GUI.DrawTexture(new Rect(posX,posY+140,64,64),ptrScriptVariable.texWeaponFlameThrower);

		// Each name is 80 px right of its icon and 24 px down, level with the icon.
		GUI.Label (new Rect(posX+80,posY+20+24,250,200), ptrScriptVariable.strTxtSemiAuto);

		GUI.Label (new Rect(posX+80,posY+50+24,250,200), ptrScriptVariable.strTxtMachineGun);

		GUI.Label (new Rect(posX+80,posY+80+24,250,200), ptrScriptVariable.strTxtShotgun);

		GUI.Label (new Rect(posX+80,posY+110+24,250,200), ptrScriptVariable.strTxtSniperRifle);

		GUI.Label (new Rect(posX+80,posY+140+24,250,200), ptrScriptVariable.strTxtFlameThrower);

		// The three secondary weapons use the same 30 px spacing.
		GUI.DrawTexture(new Rect(posX,posY+220,64,64),ptrScriptVariable.texWeaponMortar);

		GUI.DrawTexture(new Rect(posX,posY+250,64,64),ptrScriptVariable.texWeaponLandMine);

		GUI.DrawTexture(new Rect(posX,posY+280,64,64),ptrScriptVariable.texWeaponRemoteMine);

		GUI.Label (new Rect(posX+80,posY+220+24,250,200), ptrScriptVariable.strTxtMortar);

		GUI.Label (new Rect(posX+80,posY+250+24,250,200), ptrScriptVariable.strTxtLandMines);

		GUI.Label (new Rect(posX+80,posY+280+24,250,200), ptrScriptVariable.strTxtRemoteMines);
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// The high-score entry screen shown after death. Back and Return to Menu both reload scene 0,
	/// end the group and return at once, so nothing further is drawn in that frame after the scene
	/// load is requested.
	/// </summary>
	void GUIhighscoreSubmit()
	{
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
	
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		if (GUI.Button(new Rect(590,534,140,60), ptrScriptVariable.strTxtBack))
		{
			Application.LoadLevel(0);
			GUI.EndGroup();
			return;
		}
		
		// Until submitScoreSuccessful is set, the top button asks for a submission. After that, it
		// offers a return to scene 0.
		if (ptrScriptVariable.submitScoreSuccessful == false)
		{
			// A click sets postScoreState to 1 on VariableScript and marks this screen as
			// submitted, which Update's Enter key also does.
			if (scoreSubmitState == 0)
			{
				if (GUI.Button(new Rect(290,21,240,60), ptrScriptVariable.strTxtSubmitHighScore))
				{
					scoreSubmitState = 1;
					
					ptrScriptVariable.submitScoreSuccessful = false;
					ptrScriptVariable.postScoreState = 1;
				}
			}
			else
			{
				// Drawn as a button, but its click is ignored; it only shows that the submission
				// is under way.
				GUI.Button(new Rect(290,21,240,60), ptrScriptVariable.strTxtSubmittingYourScore+"...");
			}
		}
		else
		{
			if (GUI.Button(new Rect(290,21,240,60),ptrScriptVariable.strTxtReturnToMenu))
			{
				Application.LoadLevel(0);
				GUI.EndGroup();
				return;
			}
		}
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		posX = 240;
		posY = 120;
		
		if (ptrScriptVariable.submitScoreSuccessful == false)
		{
			// Name entry is at most 15 characters. The score to submit is copied from
			// currentScore, cut to an int, on every pass.
			ptrScriptVariable.highScoreName = GUI.TextField (new Rect(posX,posY,200,30), ptrScriptVariable.highScoreName, 15);
			ptrScriptVariable.highScoreToSubmit = (int)ptrScriptVariable.currentScore;
			GUI.skin = ptrScriptVariable.guiSkinMenuFont20Red;
			GUI.Label (new Rect(posX,posY+30,200,200), ptrScriptVariable.strTxtYourScore+": "+ptrScriptVariable.highScoreToSubmit);
		}
		else
		{
			ptrScriptVariable.highScoreToSubmit = (int)ptrScriptVariable.currentScore;
			GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
			GUI.Label (new Rect(posX,posY,200,40), ptrScriptVariable.strTxtScoreSubmitted);
			GUI.skin = ptrScriptVariable.guiSkinMenuFont20Red;
			GUI.Label (new Rect(posX,posY+20,200,200), ptrScriptVariable.strTxtYourScore+": "+ptrScriptVariable.highScoreToSubmit);
		}
			
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		// highScoreList is drawn as one prepared string in a tall label.
		GUI.Label (new Rect(240,170,500,60), ptrScriptVariable.strTxtHighScores);
			
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		GUI.Label (new Rect(240,210,300,1000), ""+ptrScriptVariable.highScoreList);
		
		GUI.EndGroup();
	}
	
	void GUIstart()
	{
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
		
		// The guiStartState check is true whenever OnGUI draws this page.
		if (GUI.Button(new Rect(458,21,140,60), ptrScriptVariable.strTxtAwards))
		{
			if (guiStartState == true)
			{
				guiStartState = false;
				guiAwardState = true;
			}
		}
		
		// Credits replaces this page.
		if (GUI.Button(new Rect(228,21,160,60), ptrScriptVariable.strTxtCredits))
		{
			guiCreditsState = true;
			guiStartState = false;
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		// As on the other pages: resume closes the menu, and New Game opens the instructions while
		// no game has started.
		if (ptrScriptVariable.gameStartState == true)
		{
			if (GUI.Button(new Rect(590,534,160,60), ptrScriptVariable.strTxtResumeGame))
			{
				guiStartState = false;
				guiAwardState = false;
			}
		}
		else
		{
			if (GUI.Button(new Rect(590,534,140,60), ptrScriptVariable.strTxtNewGame))
			{
				guiInstructionState = true;
				guiStartState = false;
				guiAwardState = false;
			}
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		
		// The high-score list sits below the tabs.
		GUI.Label (new Rect(240,140,500,60), ptrScriptVariable.strTxtHighScores);
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		GUI.Label (new Rect(240,190,300,1000), ""+ptrScriptVariable.highScoreList);
		
		GUI.EndGroup();
	}
	
	void GUIaward()
	{		
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
	
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		// Same resume or New Game choice as GUIstart; it also clears this page's flag.
		if (ptrScriptVariable.gameStartState == true)
		{
			if (GUI.Button(new Rect(590,534,160,60), ptrScriptVariable.strTxtResumeGame))
			{
				guiStartState = false;
				guiAwardState = false;
			}
		}
		else
		{
			if (GUI.Button(new Rect(590,534,140,60), ptrScriptVariable.strTxtNewGame))
			{
				guiInstructionState = true;
				guiStartState = false;
				guiAwardState = false;
			}
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		
		// Tabs to the high-scores and stats pages.
		if (GUI.Button(new Rect(228,21,140,60), ptrScriptVariable.strTxtHighScores))
		{
			guiAwardState = false;
			guiStartState = true;
		}
		
		if (GUI.Button(new Rect(458,21,140,60), ptrScriptVariable.strTxtStats))
		{
			guiAwardState = false;
			guiStatState = true;
		}
		
		// Sets the shared layout cursor before the award helpers move it downward.
		posX = 236;
		posX2 = 420;
		posY = 110;
		posYincrease = 15;
		
		GUI.Label (new Rect(posX,posY,200,1000), ptrScriptVariable.strTxtAwards);
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		
		// Game type 0 gets the kill-count awards; the typeIDtrapped type gets a fixed list of
		// text.
		if (ptrScriptVariable.gameTypeID == 0) //global
		{
			GUIawardsOneManArmy();
		}
		// posX is reset here because GUIawardsOneManArmy shifts it left for Spanish.
		posX = 236;
		if (ptrScriptVariable.gameTypeID == ptrScriptVariable.typeIDtrapped)
		{
			GUIawardsTrapped();
		}
		
		GUI.EndGroup();
	}
	
	void GUIawardsTrapped()
	{
		// Fixed text rows with no stats behind them. Each block moves posY by one more than the
		// number of lines it used.
		posY += posYincrease;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		GUI.Label (new Rect(posX,posY+posYincrease,250,1000), "Send Sam an email about modern day politics");
		GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), "0 of 1");
		GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), "Unachieved");
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		GUI.Label (new Rect(posX,posY+posYincrease,250,1000), "Find Sam in the middle of a desert and give him 10 glasses of water");
		GUI.Label (new Rect(posX+200,posY+posYincrease*3,330,1000), "0 of 10");
		GUI.Label (new Rect(posX,posY+posYincrease*3,330,1000), "Unachieved");
		
		posY += (posYincrease*3)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		GUI.Label (new Rect(posX,posY+posYincrease,250,1000), "Call Sam several times over skype asking him how he got such a high score on Space The Retribution");
		GUI.Label (new Rect(posX+200,posY+posYincrease*4,330,1000), "0 of 7");
		GUI.Label (new Rect(posX,posY+posYincrease*4,330,1000), "Unachieved");
		
		posY += (posYincrease*4)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		GUI.Label (new Rect(posX,posY+posYincrease,250,1000), "Post a thread on CDN praising Sam's amazing art skills and ask him to be your friend");
		GUI.Label (new Rect(posX+200,posY+posYincrease*3,330,1000), "0 of 1");
		GUI.Label (new Rect(posX,posY+posYincrease*3,330,1000), "Unachieved");
	}
	
	void GUIawardsOneManArmy()
	{
		// Each award block is the same: if the stat reaches its threshold, the title and the
		// reward line are drawn in red. Otherwise the title, "Unachieved" and an "n of N" count
		// 200 px to the right are drawn in the normal skin.
		posX = 236;
		
		posY += posYincrease;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;						 
		// posY starts at 110, goes to 125, so this title sits at y 140 and its second line at 155.
		if (ptrScriptVariable.statGrandTotalHatcherKills >= 8)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill8HatcherAliens);
			GUI.Label (new Rect(posX,posY+posYincrease*2,500,1000), ptrScriptVariable.strTxtBeginMachineGun);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill8HatcherAliens);
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statGrandTotalHatcherKills+" "+ptrScriptVariable.strTxtOf+" 8");
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		// The Spanish titles of the later awards are wider, so they start 30 px further left until
		// posX is reset before the strong-water award.
		if (ptrScriptVariable.isSpanish == true)
		{
			posX = 236-30;
		}
		
		// Each award takes two 15 px rows plus 5 px, so posY goes up by 35 per award.
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.statGrandTotalStrongKills >= 30)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill30StrongAliens);
			GUI.Label (new Rect(posX,posY+posYincrease*2,500,1000), ptrScriptVariable.strTxtBeginShotgun);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill30StrongAliens);
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statGrandTotalStrongKills+" "+ptrScriptVariable.strTxtOf+" 30");
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.statGrandTotalEggKills >= 50)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtShootHatcherEggs);
			GUI.Label (new Rect(posX,posY+posYincrease*2,500,1000), ptrScriptVariable.strTxtBeginSniperRifle);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtShootHatcherEggs);
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statGrandTotalEggKills+" "+ptrScriptVariable.strTxtOf+" 50");
			GUI.Label (new Rect(posX,posY+posYincrease*2,500,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.statGrandTotalSteamKills >= 100)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill100Water);
			GUI.Label (new Rect(posX,posY+posYincrease*2,500,1000), ptrScriptVariable.strTxtBeginFlameThrower);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill100Water);
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statGrandTotalSteamKills+" "+ptrScriptVariable.strTxtOf+" 100");
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.statGrandTotalEnemyKills >= 10000)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtGrandTotal);
			GUI.Label (new Rect(posX,posY+posYincrease*2,500,1000), ptrScriptVariable.strTxtHealthDouble);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtGrandTotal);
			// The count for this award can be much longer, so it starts 169 px in rather than 200.
			GUI.Label (new Rect(posX+164+5,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statGrandTotalEnemyKills+" "+ptrScriptVariable.strTxtOf+" 10,000");
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.statForkLiftKillCount >= 200)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill200Forklift);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtExtraForkLift);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill200Forklift);
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statForkLiftKillCount+" "+ptrScriptVariable.strTxtOf+" 200");
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.statLargestSingleExplosionKills >= 20)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill20Explosion);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtBeginMortar);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKill20Explosion);
			// This stat is the best single explosion, so it is shown as a kill count rather than
			// "n of 20".
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.statLargestSingleExplosionKills+" "+ptrScriptVariable.strTxtKills);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		if (ptrScriptVariable.highestScore >= 1000)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtScore1000);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtBeginMines);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtScore1000);
			GUI.Label (new Rect(posX+200,posY+posYincrease*2,330,1000), ""+ptrScriptVariable.highestScore+" "+ptrScriptVariable.strTxtScore);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		// Back to the normal left edge, for both languages.
		posX = 236;
		posY += (posYincrease*2)+5;
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
		// A single strong water kill meets this one; it shows no progress count.
		if (ptrScriptVariable.statGrandTotalStrongSteamKills >= 1)
		{
			GUI.skin = ptrScriptVariable.guiSkinMenuRed;
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKillStrongWater);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtBeginLandMines);
		}
		else
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtKillStrongWater);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), ptrScriptVariable.strTxtUnachieved);
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuRed;
		posY += (posYincrease*2)+5;
		// The secret award is drawn only once highestScore reaches 2500; below that, there is
		// nothing in its place.
		if (ptrScriptVariable.highestScore >= 2500)
		{
			GUI.Label (new Rect(posX,posY+posYincrease,330,1000), ptrScriptVariable.strTxtSecretAward);
			GUI.Label (new Rect(posX,posY+posYincrease*2,330,1000), "                          "+ptrScriptVariable.strTxtUnlimitedAmmo);
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenu;
	}

	void GUIstats()
	{
		Rect tempRect = new Rect(Screen.width/2-375, Screen.height/2-300, 750, 600);
		GUI.BeginGroup(tempRect, ptrScriptVariable.texGUIback);
	
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		if (ptrScriptVariable.gameStartState == true)
		{
			if (GUI.Button(new Rect(590,534,160,60), ptrScriptVariable.strTxtResumeGame))
			{
				guiStartState = false;
				guiStatState = false;
			}
		}
		else
		{
			if (GUI.Button(new Rect(590,534,140,60), ptrScriptVariable.strTxtNewGame))
			{
				guiInstructionState = true;
				guiStartState = false;
				guiStatState = false;
			}
		}
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont28;
		
		if (GUI.Button(new Rect(228,21,140,60), ptrScriptVariable.strTxtAwards))
		{
			guiStatState = false;
			guiAwardState = true;
		}
		
		if (GUI.Button(new Rect(458,21,160,60), ptrScriptVariable.strTxtCredits))
		{
			guiStatState = false;
			guiCreditsState = true;
		}
		
		// Stats rows start at posX2 (218), left of the title, and sit 30 px apart.
		posX = 240;
		posX2 = 218;
		posY = 130;
		posYincrease = 15;
		
		GUI.Label (new Rect(posX,posY,200,1000), "Stats");
		
		GUI.skin = ptrScriptVariable.guiSkinMenuFont20;
		
		// Same game-type choice as the awards page.
		if (ptrScriptVariable.gameTypeID == 0) //global
		{
			GUIstatsOneManArmy();
		}
		
		if (ptrScriptVariable.gameTypeID == ptrScriptVariable.typeIDtrapped)
		{
			GUIstatsTrapped();
		}
		
		GUI.EndGroup();
	}
	
	void GUIstatsOneManArmy()
	{
		// Each stat row moves the cursor down 30 px, then draws 15 px below it.
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtHatcherAliensKilled+": "+ptrScriptVariable.statGrandTotalHatcherKills);
	
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtStrongAliensKilled+": "+ptrScriptVariable.statGrandTotalStrongKills);
	
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtEggsKilled+": "+ptrScriptVariable.statGrandTotalEggKills);
			
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtWaterKills+": "+ptrScriptVariable.statGrandTotalSteamKills);
	
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtTotalAliensKilled+": "+ptrScriptVariable.statGrandTotalEnemyKills);
		
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtForkLiftKills+": "+ptrScriptVariable.statForkLiftKillCount);
	
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtLargestExplosionKills+": "+ptrScriptVariable.statLargestSingleExplosionKills);
	
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtHighestScore+": "+ptrScriptVariable.highestScore);
	
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,330,1000), ptrScriptVariable.strTxtStrongAlienWaterKills+": "+ptrScriptVariable.statGrandTotalStrongSteamKills);
	}
	
	void GUIstatsTrapped()
	{
		posY += (posYincrease*2);
		// Fixed text rows, drawn the same way as the other stats.
		GUI.Label (new Rect(posX2,posY+posYincrease,250,1000), "Called Sam on Skype: 186");
		
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,250,1000), "Listened to Sam eat food: 24");
		
		posY += (posYincrease*2);
		GUI.Label (new Rect(posX2,posY+posYincrease,250,1000), "Beaten Sam's highscore by: 386");
	}
	
	void GUIpause()
	{
		// A 512x512 group centred on the screen with no background.
		Rect tempRect = new Rect(Screen.width/2-(512/2), Screen.height/2-(512/2), 512,512);
		GUI.BeginGroup(tempRect, "");
		
		posX = 200;
		posY = 220;
		
		GUI.Label (new Rect(posX,posY+20,200,200), "Game Paused");
		
		// Clearing pauseState lets Update set timeScale back to 1 on its next pass, unless the
		// shop or a freeze still holds it.
		if (GUI.Button(new Rect(posX,posY+40,140,20),"Resume"))
		{
			pauseState = false;
		}
		
		GUI.EndGroup();
	}
	
	void GUIupgrade()
	{
		// Drawn in the same centred 512x512 group as the pause box; it is only drawn when
		// pauseState is false.
		Rect tempRect = new Rect(Screen.width/2-(512/2), Screen.height/2-(512/2), 512,512);
		GUI.BeginGroup(tempRect, "");

		GUI.Label (new Rect(145,0,300,200),"$"+ptrScriptVariable.money);

		GUI.Label (new Rect(0,0,300,200),"Semi Auto Rifle: ");									//upgrade semi-auto rifle

		// Clip size is 32 + 8 per level, e.g. level 2 gives 48.
		tempValue = 32 + (8*ptrScriptVariable.semiAutoRifleClipSizeLevel);
		GUI.Label (new Rect(20,0+20,300,200),
					"Clip Size: "+tempValue+"  Level: "+(ptrScriptAI.ptrScriptVariable.semiAutoRifleClipSizeLevel+1));

		tempValue = ptrScriptAI.ptrScriptVariable.semiAutoRifleClipSizeLevel+1;
		// Price is (level+1)^2 * 50: level 0 costs 50, level 2 costs 450. This upgrade has no cap.
		tempCost = tempValue*tempValue*50;
		// Every purchase here checks money first; if the money is short, the click does nothing.
		if (GUI.Button(new Rect(200,0+20,140,20),"Upgrade Cost $"+tempCost))
		{
			if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
			{
				ptrScriptAI.ptrScriptVariable.semiAutoRifleClipSizeLevel ++;
				ptrScriptAI.ptrScriptVariable.money -= tempCost;
			}
		}
		
		// Shown reload time is (12 - 2*level)/10: 1.2 at level 0, down to 0.2 at level 5.
		tempValue = 12 - (2*ptrScriptAI.ptrScriptVariable.semiAutoRifleReloadLevel);
		tempValue /= 10f;
		GUI.Label (new Rect(20,0+40,300,200),
					"Reload speed: "+tempValue+"  Level: "+
					(ptrScriptAI.ptrScriptVariable.semiAutoRifleReloadLevel+1));

		tempValue = ptrScriptAI.ptrScriptVariable.semiAutoRifleReloadLevel+1;
		// Price is (level+1)^2 * 80, e.g. 320 at level 1.
		tempCost = tempValue*tempValue*4*20;
		// Capped at level 5; after that, a button that does nothing is shown.
		if (ptrScriptAI.ptrScriptVariable.semiAutoRifleReloadLevel < 5)
		{
			if (GUI.Button(new Rect(200,0+40,140,20),"Upgrade Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.semiAutoRifleReloadLevel ++;
				}
			}
		}
		else
		{
			GUI.Button(new Rect(200,0+40,140,20),"Upgrade Maxed ");
		}

		posY = 0+80;
		GUI.Label (new Rect(0,posY,300,200),"Shotgun");												//upgrade shotgun

		// Before purchase, the only option is the weapon itself for 250, which also selects and
		// equips it.
		if (ptrScriptAI.ptrScriptVariable.shotgunPurchased == false)
		{
			tempCost = 250;
			if (GUI.Button(new Rect(200,posY,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.shotgunPurchased = true;
					ptrScriptAI.selectedWeapon = ptrScriptAI.weaponShotgun;
					ptrScriptAI.currentWeapon = ptrScriptAI.weaponShotgun;
				}
			}
		}
		else
		{
			// 40 shells for 50. The reserve maximum is raised to the new total, so the refill
			// raises the cap as well.
			tempCost = 50;
			GUI.Label (new Rect(20,posY+20,300,200), "40 bullets");
			if (GUI.Button(new Rect(200,posY+20,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.clipSizeShotgunRemaining += 40;
					ptrScriptAI.clipSizeShotgunRemainingMax = ptrScriptAI.clipSizeShotgunRemaining;
				}
			}

			GUI.Label (new Rect(20,posY+40,300,200),
						"Upgrade Shotgun Level: "+(ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel+1));
		
			// Price is (level+1)^2 * 80.
			tempValue = ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel+1;
			tempCost = tempValue*tempValue*4*20;
			if (GUI.Button(new Rect(200,posY+40,140,20),"Upgrade Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel ++;
					if ((ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel/
						ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel)
							==
						(int)(ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel/
						ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel))
					{
						ptrScriptAI.ptrScriptVariable.shotGunBulletCountLevel ++;
					}

					// The reload level follows the clip level: while the reload level is 0, 1 or
					// 2, it goes up once the clip level reaches 3, 6 or 9, so it never goes past 3
					// here. Example: reload 0 with the clip level now at 3 gives reload 1.
					tempValue2 = ptrScriptAI.ptrScriptVariable.shotGunClipSizeLevel;
					tempValue = ptrScriptAI.ptrScriptVariable.shotGunReloadLevel;
					if (tempValue < 3)
					{
						if ((tempValue == 0 && tempValue2 >= 3) ||
							(tempValue == 1 && tempValue2 >= 6) ||
							(tempValue == 2 && tempValue2 >= 9) ||
							(tempValue == 3 && tempValue2 >= 12))
						{
							ptrScriptAI.ptrScriptVariable.shotGunReloadLevel ++;
						}
					}
				}
			}
		}

		posY = 80+80;
		GUI.Label (new Rect(0,posY,300,200),"Machine Gun");												//upgrade machine grun

		// 450 buys and equips the machine gun.
		if (ptrScriptAI.ptrScriptVariable.machineGunPurchased == false)
		{
			tempCost = 450;
			if (GUI.Button(new Rect(200,posY,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.machineGunPurchased = true;
					ptrScriptAI.selectedWeapon = ptrScriptAI.weaponRifle;
					ptrScriptAI.currentWeapon = ptrScriptAI.weaponRifle;
				}
			}
		}
		else
		{
			tempCost = 50;
			GUI.Label (new Rect(20,posY+20,300,200), "100 bullets");
			if (GUI.Button(new Rect(200,posY+20,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					// 100 rounds for 50, raising the reserve maximum to the new total.
					ptrScriptAI.clipSizeRifleRemaining += 100;
					ptrScriptAI.clipSizeRifleRemainingMax = ptrScriptAI.clipSizeRifleRemaining;
				}
			}

			GUI.Label (new Rect(20,posY+40,300,200),
						"Upgrade Machine Gun Level: "+(ptrScriptAI.ptrScriptVariable.machineGunClipSizeLevel+1));
		
			tempValue = ptrScriptAI.ptrScriptVariable.machineGunClipSizeLevel+1;
			tempCost = tempValue*tempValue*4*20;
			if (GUI.Button(new Rect(200,posY+40,140,20),"Upgrade Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					// One purchase raises both the damage and the clip level, so the level shown
					// here and the one in the HUD go up together.
					ptrScriptAI.ptrScriptVariable.machineGunDamageLevel ++;
					ptrScriptAI.ptrScriptVariable.machineGunClipSizeLevel ++;

					// The reload level goes up at clip levels 3, 6 and 9, up to 3.
					tempValue = ptrScriptAI.ptrScriptVariable.machineGunReloadLevel;
					if (tempValue < 3)
					{
						if ((tempValue == 0 && 
							ptrScriptAI.ptrScriptVariable.machineGunClipSizeLevel >= 3)
									||
							(tempValue == 1 && 
							ptrScriptAI.ptrScriptVariable.machineGunClipSizeLevel >= 6)
									||
							(tempValue == 2 && 
							ptrScriptAI.ptrScriptVariable.machineGunClipSizeLevel >= 9))
						{
							ptrScriptAI.ptrScriptVariable.machineGunReloadLevel ++;
						}
					}
				}
			}
		}

		posY = 240;
		GUI.Label (new Rect(0,posY,300,200),"Flame Thrower");												//upgrade flame thrower

		// 600 buys and equips the flame thrower.
		if (ptrScriptAI.ptrScriptVariable.flameThrowerPurchased == false)
		{
			tempCost = 600;
			if (GUI.Button(new Rect(200,posY,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.flameThrowerPurchased = true;
					ptrScriptAI.selectedWeapon = ptrScriptAI.weaponFlameThrower;
					ptrScriptAI.currentWeapon = ptrScriptAI.weaponFlameThrower;
				}
			}
		}
		else
		{
			tempCost = 50;
			GUI.Label (new Rect(20,posY+20,300,200), "500 bullets");
			if (GUI.Button(new Rect(200,posY+20,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					// 500 fuel for 50, raising the fuel maximum to the new total.
					ptrScriptAI.clipSizeFlameThrower += 500;
					ptrScriptAI.clipSizeFlameThrowerMax = ptrScriptAI.clipSizeFlameThrower;
				}
			}

			GUI.Label (new Rect(20,posY+40,300,200),
						"Upgrade Flame Thrower Level: "+
						(ptrScriptAI.ptrScriptVariable.flameThrowerDamageLevel+1));
		
			tempValue = ptrScriptAI.ptrScriptVariable.flameThrowerDamageLevel+1;
			// Price is (level+1)^2 * 120: 120 at level 0, 480 at level 1.
			tempCost = tempValue*tempValue*4*30;
			if (GUI.Button(new Rect(200,posY+40,140,20),"Upgrade Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.flameThrowerDamageLevel ++;
				}
			}
		}
		
		posY = 320;
		GUI.Label (new Rect(0,posY,300,200),"Sniper Rifle");												//upgrade sniper rifle

		// 700 buys and equips the sniper rifle.
		if (ptrScriptAI.ptrScriptVariable.sniperPurchased == false)
		{
			tempCost = 700;
			if (GUI.Button(new Rect(200,posY,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.sniperPurchased = true;
					ptrScriptAI.selectedWeapon = ptrScriptAI.weaponSniper;
					ptrScriptAI.currentWeapon = ptrScriptAI.weaponSniper;
				}
			}
		}
		else
		{
			tempCost = 50;
			GUI.Label (new Rect(20,posY+20,300,200), "75 bullets");
			if (GUI.Button(new Rect(200,posY+20,140,20),"Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					// 75 rounds for 50, raising the reserve maximum to the new total.
					ptrScriptAI.clipSizeSniperRemaining += 75;
					ptrScriptAI.clipSizeSniperRemainingMax = ptrScriptAI.clipSizeSniperRemaining;
				}
			}

			GUI.Label (new Rect(20,posY+40,300,200),
						"Upgrade Sniper Rifle Level: "+(ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel+1));
		
			tempValue = ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel+1;
			tempCost = tempValue*tempValue*4*20;
			if (GUI.Button(new Rect(200,posY+40,140,20),"Upgrade Cost $"+tempCost))
			{
				if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
				{
					ptrScriptAI.ptrScriptVariable.money -= tempCost;
					ptrScriptAI.ptrScriptVariable.sniperDamageLevel ++;
					ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel ++;

					// While the reload level is below 3, it goes up once the clip level reaches 3,
					// 5 or 7.
					tempValue = ptrScriptAI.ptrScriptVariable.sniperReloadLevel;
					if (tempValue < 3)
					{
						if ((tempValue == 0 && 
							ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel >= 3)
								||
							(tempValue == 1 && 
							ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel >= 5)
								||
							(tempValue == 2 && 
							ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel >= 7)
								||
							(tempValue == 3 && 
							ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel >= 9)
								||
							(tempValue == 4 && 
							ptrScriptAI.ptrScriptVariable.sniperClipSizeLevel >= 11))
						{
							ptrScriptAI.ptrScriptVariable.sniperReloadLevel ++;
						}
					}
				}
			}
		}
	
		posY = 400;
		GUI.Label (new Rect(0,posY,300,200),"Medpack: restores 200 health");				//buy a medkit
		tempCost = 200;
		if (GUI.Button(new Rect(200,posY,140,20),"Cost $"+tempCost))
		{
			if (ptrScriptAI.ptrScriptVariable.money >= tempCost)
			{
				ptrScriptAI.ptrScriptVariable.money -= tempCost;
				// Adds 20% of healthMax, never past healthMax. Example: max 1000 at 900 health
				// gives 1000, not 1100.
				ptrScriptAI.health = Mathf.Min(ptrScriptAI.health+(ptrScriptAI.healthMax*0.20f), 
												ptrScriptAI.healthMax);
			}
		}
		
		// Raises the survival difficulty by one and pays out the money and kills that level's
		// aliens would give.
		if (GUI.Button(new Rect(0,posY+20,300,20),
						"Put your level up Sam!  Now with more aliens!  "+
						ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty))
		{
			float tempExtraAlienCount = 0;
			float tempMoneyPerAlien = 0;
			float tempExtraMoney = 0;
			float tempExtraKills = 0;
			
			ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty ++;
			
			// Example for a new level i = 10, traced through all three alien groups below: 35
			// hatchers at 6 each, 13 strong at 2 each and no cyborgs. That gives 236 money and 48
			// kills.
			i = (int)ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty;
			
			//hatchers
			if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty >= 20)
			{
				// From level 20 on, each level adds 6 hatchers rather than 3: i = 10 gives 5 + 30
				// = 35, and i = 20 gives 5 + 40 + 4 = 49.
				tempExtraAlienCount = (5 + (i)*2 + ((i-19)*4));
				tempExtraKills += tempExtraAlienCount;
			}
			else
			{
				tempExtraAlienCount = (5 + (i)*3);
				tempExtraKills += tempExtraAlienCount;
			}
			
			//score for hatchers
			tempMoneyPerAlien = 50;
			// From level 20, the base 50 grows by 0.5% times (i-19) squared.
			if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty >= 20)
			{
				tempMoneyPerAlien += 
					(
					tempMoneyPerAlien*
					(ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty-19)*
					(ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty-19)*
					0.02f*0.25f
					);
			}
			
			// Pay per alien is a tenth of the base, at least 2 and cut to a whole number, plus a
			// part that grows with i squared. Example for i = 10: 50 becomes 5, then 5 + (int)1.5
			// = 6.
			tempMoneyPerAlien = (int)(Mathf.Max(tempMoneyPerAlien*0.10f, 2));
			tempMoneyPerAlien += 
				(int)(
				(tempMoneyPerAlien*
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty*
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty*
					0.003f)
					);
			
			
			tempExtraMoney += (tempExtraAlienCount*tempMoneyPerAlien);
			
			
			
			//strong aliens
			tempExtraAlienCount = 0;
			// Strong aliens start at level 8: 4 + 3*(i-7), so i = 10 gives 13.
			if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty >= 8)
			{
				tempExtraAlienCount = (4 + ((i-7)*3));
				tempExtraKills += tempExtraAlienCount;
			}
			
			//score for strong
			tempMoneyPerAlien = 2;
			
			// The base of 2 always hits the minimum of 2, and for i = 10 the added part (int)0.6
			// is 0, so each pays 2.
			tempMoneyPerAlien = (int)(Mathf.Max(tempMoneyPerAlien*0.10f, 2));
			tempMoneyPerAlien += 
				(int)(
				(tempMoneyPerAlien*
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty*
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty*
					0.003f)
					);
			
			tempExtraMoney += (tempExtraAlienCount*tempMoneyPerAlien);
			
			
			//cyborg
			tempExtraAlienCount = 0;
			// Cyborgs start at level 15: 1 + (i-14)/4, cut to a whole number, so 1 from 15 to 17
			// and 2 at 18.
			if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty >= 15)
			{
				tempExtraAlienCount = (int)(1 + ((i-14)*0.25f));
				tempExtraKills += tempExtraAlienCount;
			}
			
			//score for cyborg
			tempMoneyPerAlien = 650;
			// Same pay rule as hatchers with a base of 650. For i = 10 that is 65 + (int)19.5 = 84
			// each, but there are no cyborgs yet at that level.
			if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty >= 20)
			{
				tempMoneyPerAlien += 
					(
					tempMoneyPerAlien*
					(ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty-19)*
					(ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty-19)*
					0.02f*0.25f
					);
			}
			
			tempMoneyPerAlien = (int)(Mathf.Max(tempMoneyPerAlien*0.10f, 2));
			tempMoneyPerAlien += 
				(int)(
				(tempMoneyPerAlien*
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty*
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty*
					0.003f)
					);
			
			tempExtraMoney += (tempExtraAlienCount*tempMoneyPerAlien);
			
			
			
			// The payout goes into both the spendable and the lifetime money, and the kills go
			// into this round's kill count.
			ptrScriptAI.ptrScriptVariable.money += tempExtraMoney;
			ptrScriptAI.ptrScriptVariable.totalMoney += tempExtraMoney;
			ptrScriptAI.ptrScriptVariable.roundEnemyKills += tempExtraKills;
		}

		GUI.EndGroup();
	}
	
	/// <summary>
	/// Draws one screen by state: the full-screen menus first, else the in-game display with the
	/// pause overlay or the upgrade shop over it.
	/// </summary>
	void OnGUI ()
	{
		// The startup page comes first, then the high-score page, so the death screen covers any
		// other open page.
		if (guiStartupState)
		{
			GUIstartup();
		}
		else if (highscoreSubmitDisplayState)
		{
			GUIhighscoreSubmit();
		}
		else if (guiStartState)
		{
			GUIstart();
		}
		else if (guiAwardState)
		{
			GUIaward();
		}
		else if (guiStatState)
		{
			GUIstats();
		}
		else if (guiCreditsState)
		{
			GUIcredits();
		}
		else if (guiInstructionState)
		{
			GUIinstruction();
		}
		else if (guiInstruction2State)
		{
			GUIinstructionA();
		}
		else
		{
			// With no page open, the HUD is drawn first so the pause box or the shop sits on top
			// of it; pause wins over the shop.
			GUIinGame();
			if (pauseState)
			{
				GUIpause();
			}
			else if (upgradeMenuDisplay)
			{
				GUIupgrade();
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs from 0 up to 2 and wraps, which sets the blink of the weapon-drop notice in
		// GUIinGame.
		ptrScriptVariable.GUIweaponDropDisplayState += Time.deltaTime;
		ptrScriptVariable.GUIweaponDropDisplayState %= 2;
	
		if(Time.timeScale > 0)
		{
			// The message timers count down only while time runs, and stop at zero.
			ptrScriptVariable.GUIawardTextState = Mathf.Max(ptrScriptVariable.GUIawardTextState-Time.deltaTime,0);
			ptrScriptVariable.GUIkillHatcherState = Mathf.Max(ptrScriptVariable.GUIkillHatcherState-Time.deltaTime,0);
			ptrScriptVariable.GUIweaponLevelTextState = 
				Mathf.Max(ptrScriptVariable.GUIweaponLevelTextState-Time.deltaTime,0);
		}
		
		if (highscoreSubmitDisplayState == true && scoreSubmitState == 0)
		{	
			// Enter submits like the button, but only once, while no submission has started.
			if (Input.GetKeyDown(KeyCode.Return) || 
				Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				ptrScriptVariable.submitScoreSuccessful = false;
				ptrScriptVariable.postScoreState = 1;
				scoreSubmitState = 1;
			}
		}
		
		if (Input.GetKeyDown("p"))
		{
			// p pauses only while play is not frozen. Any other press of p, including one while
			// frozen, clears the pause.
			if (pauseState == false && ptrScriptVariable.gameFreezeState == false)
			{
				ptrScriptVariable.saveGameState = true;
				pauseState = true;
			}
			else
			{
				pauseState = false;
			}
		}

		// "u" opens and closes the upgrade shop.
		if (Input.GetKeyDown("u"))
		{
			upgradeMenuDisplay = !upgradeMenuDisplay;
		}

		if (Input.GetKeyDown("escape"))
		{
			// Escape works only during a started game that is not complete. With no page open, it
			// opens the first instruction page; with one open, it closes them all and the pause
			// box too. The startup page, the high-score page and the shop are left as they are.
			if (ptrScriptVariable.missionComplete == false &&
				ptrScriptVariable.gameStartState == true)
			{
				if (guiStartState == false && guiAwardState == false && 
					guiStatState == false && highscoreSubmitDisplayState == false && 
					guiInstructionState == false && guiInstruction2State == false &&
					guiCreditsState == false)
				{
					guiInstructionState = true;
					ptrScriptVariable.saveGameState = true;
				}
				else
				{
					ptrScriptVariable.saveGameState = true;
					guiInstructionState = false;
					guiInstruction2State = false;
					guiStartState = false;
					pauseState = false;
					guiAwardState = false;
					guiStatState = false;
					guiCreditsState = false;
				}
			}
		}
		
		//death and submit score stuff
		if (ptrScriptAI == null)
		{
			// Runs only after the player's AIScript is gone; the value is held at 3.5 so it stops
			// growing.
			timeSincePlayerDeath += Time.deltaTime;
			if (timeSincePlayerDeath >= 3.5f)
			{
				timeSincePlayerDeath = 3.5f;
				if (highscoreSubmitDisplayState == false)
				{
					highscoreSubmitDisplayState = true;
					// An empty name is replaced by the prompt text, so the text field starts with
					// the hint.
					if (ptrScriptVariable.highScoreName == "")
					{
						ptrScriptVariable.highScoreName = ptrScriptVariable.strTxtTypeYourName;
					}
				}
			}
		}
		
		// The game stands still while a full screen shows or before it has begun, and time stops
		// while frozen, paused or in the shop.
		ptrScriptVariable.gameFreezeState = guiStartupState || highscoreSubmitDisplayState || guiStartState ||
			guiAwardState || guiStatState || guiCreditsState || guiInstructionState || guiInstruction2State ||
			ptrScriptVariable.gameStartState == false;
		// A timeScale of 0 also makes Time.deltaTime 0, so the blink timer and the message
		// countdowns above stop as well. Because gameFreezeState is worked out after the key
		// handling, the p check reads the value from the last frame.
		if (ptrScriptVariable.gameFreezeState || pauseState || upgradeMenuDisplay)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
}
