using UnityEngine;

/// <summary>
/// Shows gunkToActivate only while the player's current room is listed in objActiveInRooms. It
/// hides the object at start, and it calls SetActiveRecursively only when the visible state
/// actually changes, not on every frame.
/// </summary>
public class GunkManagerScript : MonoBehaviour {
	public GameObject gunkToActivate;
	public GameObject[] objActiveInRooms = new GameObject[10];
	
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	private bool displayState;
	private bool noneSet = false;
	private int i;

	void	Start () {
		playerObject	= GameObject.FindWithTag("Player");
		ptrScriptAIplayer= (AIScript)playerObject.GetComponent(typeof(AIScript));
		
		if(gunkToActivate != null)
		{
			gunkToActivate.SetActiveRecursively(false);
		}
	}
	
	private void Update () {
		if (gunkToActivate != null)
		{
			// The flag is reset on every frame and set again if any listed room matches the
			// current room; empty slots are skipped.
			noneSet = false;
			for (i = 0; i < objActiveInRooms.Length; i += 1)
			{
				if ((objActiveInRooms[i] != null) && (ptrScriptAIplayer.ptrScriptVariable.objCurrentRoom == objActiveInRooms[i]))
				{
					noneSet = true;
					if (!displayState)
					{
						displayState = true;
						gunkToActivate.SetActiveRecursively(true);
					}
				}
			}
			if (displayState && !noneSet)//no flag TRUE, meaning this room shouldn't be shown
			{
				displayState = false;
				gunkToActivate.SetActiveRecursively(false);
			}
		}
	}
}
