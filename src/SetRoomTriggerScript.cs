/*
 * When the player enters this trigger, it records the parent room and that room's ID as current in
 * the player's shared variables. GunkManagerScript compares this room against its own list.
 */
using UnityEngine;

public class SetRoomTriggerScript : MonoBehaviour {
	
	public	GameObject	objParentRoom;
	
	private GameObject playerObject;
	private AIScript ptrScriptAI;
	
	private	float	distanceToPlayer;
	
	private RoomScript ptrScriptRoom;
	
	void Start () 
	{
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAI = (AIScript)playerObject.GetComponent(typeof(AIScript));
		
		
		// objParentRoom must carry a RoomScript. Its currentRoomID is read again on every entry,
		// so later changes to the ID are picked up.
		ptrScriptRoom = (RoomScript)objParentRoom.GetComponent(typeof(RoomScript));
	}
	
	// The player entering this room's trigger makes it the current room.
	void OnTriggerEnter (Collider Other) 
	{
		if (Other.gameObject == playerObject)
		{
			ptrScriptAI.ptrScriptVariable.objCurrentRoom = objParentRoom;
			ptrScriptAI.ptrScriptVariable.currentRoomID = ptrScriptRoom.currentRoomID;
		}
	}
}
