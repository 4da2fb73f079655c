using UnityEngine;

/// <summary>
/// Holds each room's setup data, set in the editor: a difficulty, an ID that is copied into shared
/// state when the player enters the room, a fuse flag, a player spawn point, and arrays of spawn
/// positions.
/// </summary>
public class RoomScript : MonoBehaviour {
	//SETUP STUFF
	public float roomDifficulty;
	
	public float currentRoomID;
	
	public bool roomFuseState		= false;//if no fuse then another triggers the fuse
	
	//arrays of objects spaned
	public GameObject objSpawnPlayerPosition;//position where player spawns
	
	////////////
	
	public GameObject[] objRoomSpawnPositions = new GameObject[17];
	/// <summary>
	/// These arrays start with 17 slots each; the editor can resize them.
	/// </summary>
	public GameObject[] objCrateWeaponSpawnPositions = new GameObject[17];
	public GameObject[] objCivillianSpawnPositions = new GameObject[17];
	
	public float	arrayObjectSpawnPositionsSize	= 0;
	public GameObject[] objCollectSpawnPositions = new GameObject[] { };
	
	void Start () 
	{
		if (arrayObjectSpawnPositionsSize > 0)
		{
			
		}
	}
}
