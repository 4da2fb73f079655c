/*
 * Draws a two-screen menu with the immediate-mode GUI. The start screen's button leads to mission
 * selection, and each mission button there loads a scene by its build index. At start the script
 * reads the last saved name and score from PlayerPrefs and sends a request for the top-ten list;
 * Update copies the reply into this object's GUIText once it arrives without error.
 */
using UnityEngine;


public class MenuScript : MonoBehaviour {
	//Menu Script for DEMO
	
	//GUI State Vars
	private float GUIstate;
	/// <summary>
	/// stateStart is 0, the same as GUIstate's default, so OnGUI first draws the start screen;
	/// pressing Start sets GUIstate to 1.
	/// </summary>
	private float stateStart;
	private float stateMissionSelect = 1;
	
	//gui positions
	private float posX;
	private float posY;
	
	//Scoreboard
	public string pName = "";						//Name for high Score
	/// <summary>
	/// Both are overwritten in Start with the saved values, and both are sent in the ranking query.
	/// </summary>
	public int pScore = 0;					//score
	
	//score strings
	private	string toptenandmyrankingUrl = "http://scores.example/menu/topten_and_myranking.php?";
	
	//variables
	WWW hs_get;
	WWW hs_post;
	
	//current objs
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	private VariableScript ptrScriptVariable;
	
	//saving last highscores 
	public string saveLastHighScoreName = "AlienTopDown009A";
	/// <summary>
	/// These default keys are the same ones HighScoreScript saves under, so the menu reads the name
	/// and score that were last posted there.
	/// </summary>
	public string saveLastHighScoreScore = "AlienTopDown009B";
	
	//last hs
	private string lastStoredName;
	private int lastStoredScore;
	
	void OnGUI()
	{
		// GUIstate holds one value at a time, so at most one of these two screens is drawn in each
		// pass.
		if (GUIstate == stateStart)//start screen
		{
			GUIstart();
		}
		if (GUIstate == stateMissionSelect)
		{
			GUImissionSelect();
		}
	}
	
	private void GUIstart()//GUI call start
	{
		// Example: on a 1280x720 screen, the 512x512 group starts at (384, 104); the rectangles
		// inside it are measured from that corner.
		Rect rGUIgroup = new Rect(Screen.width / 2 - 256, Screen.height / 2 - 256, 512, 512);
		GUI.BeginGroup(rGUIgroup, "");
		
		posX = 200;
		posY = 40;		
		
		// Make a label
		Rect  rGUIlabel = new Rect(posX - 30, posY + 0, 240, 1000);
		GUI.Label (rGUIlabel, "The Roswell Swarm");

		Rect  rGUIstart = new Rect(posX, posY + 40, 140, 20);
		if (GUI.Button(rGUIstart, "Start"))
		{
			// The new screen appears from the next OnGUI pass onward.
			GUIstate = stateMissionSelect;
		}
		
		GUI.EndGroup();
	}
	
	private void GUImissionSelect()//mission select
	{
		Rect rGUIgroup = new Rect(Screen.width / 2 - 256, Screen.height / 2 - 256, 512, 512);
		GUI.BeginGroup(rGUIgroup, "");
		
		posX = 200;
		posY = 40;		

		// Make a label
		Rect  rGUIlabel = new Rect(posX-30, posY + 0, 240, 1000);
		GUI.Label (rGUIlabel, "The Roswell Swarm");

		Rect  rGUImissionSelect = new Rect(posX, posY + 40, 240, 1000);
		GUI.Label(rGUImissionSelect, "Missions");
		
		Rect	rGUIRescue = new Rect(posX - 45, posY + 60, 140, 20);
		if (GUI.Button(rGUIRescue, "Rescue"))
		{
			// The buttons load build indices 3, 4 and 5 for the missions, and 2 and 1 for the
			// survival modes. Reordering the scenes in the build list changes what each button
			// opens.
			Application.LoadLevel(3);
		}
		
		Rect	rGUIExtract = new Rect(posX - 45, posY + 100, 140, 20);
		if (GUI.Button(rGUIExtract, "Extract"))
		{
			Application.LoadLevel(4);
		}
		
		Rect	rGUIExterminate = new Rect(posX - 45, posY + 140, 140, 20);
		if (GUI.Button(rGUIExterminate, "Exterminate"))
		{
			Application.LoadLevel(5);
		}
		
		Rect  rGUIsurvivalMode = new Rect(posX - 15, posY + 200, 240, 1000);
		GUI.Label(rGUIsurvivalMode, "Survival Mode");
		
		Rect	rGUITrapped = new Rect(posX - 45, posY + 220, 140, 20);
		if (GUI.Button(rGUITrapped, "Trapped"))
		{
			Application.LoadLevel(2);
		}
		
		Rect	rGUIOmArmy = new Rect(posX - 45, posY + 260, 140, 20);
		if (GUI.Button(rGUIOmArmy, "One Man Army"))
		{
			Application.LoadLevel(1);
		}
		

		
		GUI.EndGroup();
	}
	
	void	Start () 
	{
		// If a key is missing, PlayerPrefs returns its default value, and that value is sent in
		// the query.
		lastStoredName = PlayerPrefs.GetString(saveLastHighScoreName);
		lastStoredScore = PlayerPrefs.GetInt(saveLastHighScoreScore);
		
		pName = lastStoredName;
		pScore = lastStoredScore;
		getTopTenAndRanking();
	}
	
	void Update () 
	{
		if(hs_get != null)
		{
			// The reply is shown only once the request is complete and has no error; if it fails,
			// the loading text stays.
			if((hs_get.error == null) && (hs_get.isDone))
			{
				gameObject.guiText.text=hs_get.data;
			}
		}
	}
	
	private void getScores()
	{
		getTopTenAndRanking();
	}
	
	private void getTopTenAndRanking()
	{
		// This text stays on screen until Update sees the finished request.
		gameObject.guiText.text = "Getting Top Ten List and Your Ranking";
		
		// The name is escaped for the URL, and the score is appended as decimal text.
		string url	= toptenandmyrankingUrl + "name=" + WWW.EscapeURL(pName) + "&" + "score=" + pScore.ToString();

		hs_get			= new WWW(url);//GET
	}
	
	/// <summary>
	/// Each of the 16 hash bytes becomes two lowercase hex digits; for example, byte 10 becomes
	/// "0a". The result is 32 characters, and the final PadLeft keeps that length.
	/// </summary>
	public string Md5Sum(string strToEncrypt)//http://forum.unity3d.com/viewtopic.php?p=94896
	{
	    System.Text.UTF8Encoding ue=new System.Text.UTF8Encoding();
	    byte[] bytes=ue.GetBytes(strToEncrypt);
	
	    // encrypt bytes
	    System.Security.Cryptography.MD5CryptoServiceProvider md5=new System.Security.Cryptography.MD5CryptoServiceProvider();
	    byte[] hashBytes=md5.ComputeHash(bytes);
	
	    // Convert the encrypted bytes back to a string (base 16)
	    string hashString="";
	
	    for (int i=0; i < hashBytes.Length; i++)
	    {
	        hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
	    }
	
	    return hashString.PadLeft(32, '0');
	}
}
