/*
 * Lets the player turn on a siren once by pressing space within 3 units, and shows a prompt while
 * the player is in range. Turning it on adds 60 to timeSpawning and raises survivalLevelDifficulty
 * one step: 1 to 2, 2 to 13, or 13 to 20. Any other value is left unchanged.
 */
using UnityEngine;

public class SirenScript : MonoBehaviour {
	
	private	GameObject	playerObject;
	private AIScript ptrScriptAI;
	
	private	bool isActivated = false;
	
	/// <summary>
	/// The starting value of 10 is above 3, so no prompt shows before the first distance is
	/// measured.
	/// </summary>
	private	float	distanceToPlayer				= 10f;
	
	void	Start () 
	{
		playerObject	= GameObject.FindWithTag("Player");
		ptrScriptAI		= (AIScript)playerObject.GetComponent(typeof(AIScript));

	}
	
	void	Update () {
		if (playerObject != null)
		{
			distanceToPlayer = Vector3.Distance(playerObject.transform.position, transform.position);
			
			if ((!isActivated) && (distanceToPlayer < 3f) && (Input.GetKey("space")))
			{
				isActivated = true;
				
				ptrScriptAI.ptrScriptVariable.timeSpawning += 60f;
				// The else-if chain allows only one step per activation; for example, 2 becomes 13
				// and does not go on to 20.
				if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty == 2)
				{
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty = 13;
				}
				else if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty == 13)
				{
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty = 20;
				}
				else if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty == 1)
				{
					ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty = 2;
				}
			}
		}
	}
	
	void OnGUI()
	{
		// If the player is gone, the last measured distance is kept, so the prompt state stays as
		// it was.
		if ((distanceToPlayer < 3f) && (!isActivated))
		{
			Rect rGUIgroup = new Rect(Screen.width / 2 - 50, 25, 200, 200);
			GUI.Label (rGUIgroup, "Press space bar to activate siren");
		}
	}
}
