using UnityEngine;

/* 	
	Posts the player's name and score, signed with an md5 hash of name, score and secret key, to the highscore server,
	and fetches the top ten and the player's ranking. Set pName and pScore before posting.
*/

public class HighScoreScript : MonoBehaviour {
	//CHANGE THESE VARIABLES AND PROBABLY THE QUERY ROW
	
	//NOTE THESE 2 MUST MATCH THE PHP FILE
	string 	secretKey				= "YOUR_SECRET_KEY";
	public string pName				= "Jane Doe";			///the player name
	public int	  pScore			= 763;						///the player score, 
			string highscoretable 	= "dl_evaccity1";		//table name in mysql - this is for the level one scores, if you play level 2 the highscore server automatically switches to other table for lvl 2 score as they are different games

	string	addScoreUrl				= "http://scores.example/games/highscores/addscore.php?";
	string	toptenandmyrankingUrl	= "http://scores.example/games/highscores/topten_and_myranking.php?";

	//saving last highscores 
	public string saveLastHighScoreName = "AlienTopDown009A";
	public string saveLastHighScoreScore = "AlienTopDown009B";
		
	//DO NOT EDIT BELOW, THIS IS SCRIPT
	WWW hs_get;
	WWW hs_post;
	
	///current objs
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	private VariableScript ptrScriptVariable;
	
	void Start()
	{	
		playerObject		= GameObject.FindWithTag("Player");
		ptrScriptAIplayer		= (AIScript)playerObject.GetComponent(typeof(AIScript));
		ptrScriptVariable = ptrScriptAIplayer.ptrScriptVariable;
		
		ptrScriptVariable.lastStoredName = PlayerPrefs.GetString(saveLastHighScoreName);
		ptrScriptVariable.lastStoredScore = PlayerPrefs.GetInt(saveLastHighScoreScore);
		
		if (ptrScriptVariable.gameTypeID == ptrScriptVariable.typeIDtrapped)
		{
			highscoretable = "dl_evaccity2";//hence TRUE queries database table dl_evaccity2 instead of dl_evaccity1
		}
		
		pName = ptrScriptVariable.lastStoredName;
		pScore = (int)ptrScriptVariable.lastStoredScore;
		getTopTenAndRanking();
	}
	
	void Update () 
	{
		if (ptrScriptVariable != null)
		{
			if (ptrScriptVariable.postScoreState == 1.0f)
			{
				ptrScriptVariable.lastStoredName = ptrScriptVariable.highScoreName;
				ptrScriptVariable.lastStoredScore = ptrScriptVariable.highScoreToSubmit;
				
				pName = ptrScriptVariable.highScoreName;
				pScore = ptrScriptVariable.highScoreToSubmit;
				
				PlayerPrefs.SetString(saveLastHighScoreName, ptrScriptVariable.highScoreName);
				PlayerPrefs.SetInt(saveLastHighScoreScore, ptrScriptVariable.highScoreToSubmit);
				
				postScore();
				ptrScriptVariable.postScoreState = 0;
			}
			
			if (ptrScriptVariable.getScoreState == 1.0f)
			{
				getTopTenAndRanking();
				ptrScriptVariable.getScoreState = 0;
			}
		}
		
		if(hs_get != null)
		{
			if((hs_get.error == null) && (hs_get.isDone))
			{
				gameObject.guiText.text=hs_get.data;
			}
		}
		
		ptrScriptVariable.highScoreList = gameObject.guiText.text;
		
		if(hs_post != null)
		{
			if(hs_post.isDone && hs_post.error == null)
			{
				ptrScriptVariable.getScoreState = 1.0f;//results already recieved on post, so no need to autmatically update them in a second
				ptrScriptVariable.submitScoreSuccessful = true;
				hs_post = null;
			}
			
			if (hs_post != null)
			{
      			if (hs_post.error != null)
      			{
        			Debug.Log("isError");
        			hs_post = null;
      			}
			}
		}
	}
	
	private void postScore()
	{
		// Post the URL to the site and create a download object to get the result.
		string hash		= Md5Sum(pName + pScore + secretKey);//md5 encrypted name+score+secretkey, become unique hash, this hash is then evaluated by highscore.php script on sever, the php scripts uses the same method to get the md5 encypt of the nme sent to it and the score sent to it, then if hashes dont match the fraudulent/cheater has changed the hash value through the post, so it fails, of the hash is okay adds name and score to table which can then be read out
		
		//this information is stored in three variables on the php script, see php script for more details
		string urlToPostToMyWebsite	= addScoreUrl + "name=" + WWW.EscapeURL(pName) + "&" + "score=" + pScore.ToString() + "&hash=" + hash + "&table=" + highscoretable;
		
		ptrScriptVariable.highScoreURL	=	urlToPostToMyWebsite;
		hs_post			= new WWW(urlToPostToMyWebsite);//POST request
	}
	
	private void getScores()
	{
		getTopTenAndRanking();
	}
	
	private void getTopTenAndRanking()
	{
		gameObject.guiText.text = "Loading Scores";
		
		string url	= toptenandmyrankingUrl + "name=" + WWW.EscapeURL(pName) + "&" + "score=" + pScore.ToString() + "&table=" + highscoretable;

		hs_get			= new WWW(url);//GET
	}
	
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
