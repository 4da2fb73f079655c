/*
 * Animates a pair of sliding door leaves that open when the player or either of the player's two
 * friendly followers comes near, and close again once none of them is close. Start records the
 * closed positions of both leaves, and Update compares the nearest of those characters' distances
 * with a fixed radius. Each frame it moves each leaf a small step toward its open or closed limit.
 * While open, it raises the doorState flag on the player's AIScript, and it lowers the flag only
 * if this door was the one that raised it.
 */
using UnityEngine;
 
public class DoorScript : MonoBehaviour {
    public GameObject objDoorA;
    public GameObject objDoorB;
    public bool isVertical;
    public bool isThick;
    
    GameObject playerObject;
    AIScript ptrScriptAI;
    float distanceToTarget;
    float distanceToTarget2;
    float doorMoveDistance = 1;
    /// <summary>
    /// Closed position of leaf A, which is also the point every distance is measured from;
    /// storePosition2 is the closed position of leaf B.
    /// </summary>
    Vector3 storePosition;
    Vector3 storePosition2;
    /// <summary>
    /// Set while this door holds ptrScriptAI.doorState raised, so a door that is closing clears
    /// only a flag it set itself.
    /// </summary>
    bool playerDoorState;
    
    void Start () {
        playerObject = GameObject.FindWithTag("Player");
        ptrScriptAI = (AIScript)playerObject.GetComponent(typeof(AIScript));
        
        // Falls back to this object's own position when objDoorA is unset, though Update returns
        // early in that case before moving anything.
        storePosition = transform.position;
        
        if (isThick) {
            // Thick doors slide 1.8 units instead of 1, so at the horizontal speed of 5 units per
            // second they open fully in about 0.36 seconds.
            doorMoveDistance *= 1.8f;
            transform.localScale = new Vector3(0, 0, 0);
        }
        
        if (objDoorA != null) {
            storePosition = objDoorA.transform.position;
        }
        
        if (objDoorB != null) {
            storePosition2 = objDoorB.transform.position;
        }
    }
    
    void Update () {
        if (playerObject != null) {
            // Uses the nearest of the player and up to two friendlies, so a follower alone can
            // keep the door open.
            distanceToTarget = Vector3.Distance(playerObject.transform.position, storePosition);
            
            if (ptrScriptAI.objFriendly1 != null) {
                distanceToTarget2 = Vector3.Distance(ptrScriptAI.objFriendly1.transform.position, storePosition);
                if (distanceToTarget2 < distanceToTarget) {
                    distanceToTarget = distanceToTarget2;
                }
            }
            
            if (ptrScriptAI.objFriendly2 != null) {
                distanceToTarget2 = Vector3.Distance(ptrScriptAI.objFriendly2.transform.position, storePosition);
                if (distanceToTarget2 < distanceToTarget) {
                    distanceToTarget = distanceToTarget2;
                }
            }
                    
            // The check comes after the distance work, so a door with a missing leaf never moves
            // or touches doorState.
            if (objDoorA == null || objDoorB == null) {
                return;
            }
            
            if (distanceToTarget <= 4) {
                ptrScriptAI.doorState = true;
                playerDoorState = true;
                
                if (isVertical) {
                    // Leaf A moves toward +z and leaf B toward -z at 3 units per second, each
                    // clamped to its closed position plus or minus doorMoveDistance; the other two
                    // axes are pinned to the stored values.
                    objDoorA.transform.position = new Vector3(storePosition.x, storePosition.y, Mathf.Min(objDoorA.transform.position.z + (Time.deltaTime * 3), storePosition.z + doorMoveDistance));
                    objDoorB.transform.position = new Vector3(storePosition2.x, storePosition2.y, Mathf.Max(objDoorB.transform.position.z - (Time.deltaTime * 3), storePosition2.z - doorMoveDistance));
                }
                else {
                    // The horizontal case moves along x at 5 units per second with the same
                    // clamping.
                    objDoorA.transform.position = new Vector3(Mathf.Min(objDoorA.transform.position.x + (Time.deltaTime * 5), storePosition.x + doorMoveDistance), storePosition.y, storePosition.z);
                    objDoorB.transform.position = new Vector3(Mathf.Max(objDoorB.transform.position.x - (Time.deltaTime * 5), storePosition2.x - doorMoveDistance), storePosition2.y, storePosition2.z);
                }

            }
            else {
                if (playerDoorState && ptrScriptAI.doorState) {
                    ptrScriptAI.doorState = false;
                    playerDoorState = false;
                }
                
                if (isVertical) {
                    // Closing reverses the step and clamps at the stored closed position, so the
                    // leaves stop exactly where they started.
                    objDoorA.transform.position = new Vector3(storePosition.x, storePosition.y, Mathf.Max(objDoorA.transform.position.z - (Time.deltaTime * 3), storePosition.z));
                    objDoorB.transform.position = new Vector3(storePosition2.x, storePosition2.y, Mathf.Min(objDoorB.transform.position.z + (Time.deltaTime * 3), storePosition2.z));
                }
                else {
                    objDoorA.transform.position = new Vector3(Mathf.Max(objDoorA.transform.position.x - (Time.deltaTime * 5), storePosition.x), storePosition.y, storePosition.z);
                    objDoorB.transform.position = new Vector3(Mathf.Min(objDoorB.transform.position.x + (Time.deltaTime * 5), storePosition2.x), storePosition2.y, storePosition2.z);
                }
            }
        }
    }
}
