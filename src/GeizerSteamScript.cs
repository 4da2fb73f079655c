/*
 * Runs a steam effect as a small state machine held in steamActive: 0 is idle, 1 asks for the
 * steam, 2 means on and 3 means off. While the value is nonzero and a player exists, each frame
 * measures the distance to the player and runs down a lifetime; when the lifetime runs out, or the
 * player moves past 20 units while the steam is on, the state drops back to 0. The effect is
 * switched through SteamEmitScript flags when objAttached has that component, and otherwise by
 * activating objAttached itself.
 */
using UnityEngine;

public class GeizerSteamScript : MonoBehaviour {
	public float	steamActive;
	public float	timeAlive	= 5.0f;
	public GameObject objAttached;
	
	private GameObject playerObject;
	private float	distanceToPlayer	= 0;
	
	private float	timeAliveStore		= 0;
	private float	steamActiveStore	= 0;
	
	private SteamEmitScript ptrScriptSteamEmit;

	void	Start () {
		playerObject	= GameObject.FindWithTag("Player");
		ptrScriptSteamEmit = (SteamEmitScript)objAttached.GetComponent(typeof(SteamEmitScript));
		
		// These starting values are kept so the lifetime can be refilled, and so that a starting
		// steamActive of -1 turns off the countdown for good.
		steamActiveStore	= steamActive;
		timeAliveStore	= timeAlive;
	}
	
	private void Update () {
			if		((steamActive != 0.0f) && (playerObject != null))
			{
				distanceToPlayer = Vector3.Distance(playerObject.transform.position, transform.position);
				
				// Example: with timeAlive 5, the countdown loses the frame time on each frame;
				// after about five seconds it is refilled to 5 and steamActive becomes 0, so the
				// next frame switches the effect off.
				if		(steamActiveStore != -1.0)
				{
					timeAlive	-=	Time.deltaTime;
					if		(timeAlive <= 0.0f)
					{
						timeAlive		= timeAliveStore;
						steamActive		= 0.0f;
						return ;
					}
				}
			}
			else if ( ptrScriptSteamEmit != null )
			{
				// When the state is idle or there is no player, the effect is switched off on
				// every frame until the state changes.
				ptrScriptSteamEmit.setSteamInactive = true;
			}
			else if (objAttached.active)
			{
				objAttached.SetActiveRecursively(false);
			}
			
		//first switch on then switch off
		if(steamActive == 1.0)
		{
			//index 2.0 on 3.0 off 
			if(collider != null)
			{
			}
			
			// State 1 is settled here in a single frame. Within 20 units it turns the steam on and
			// moves to 2; farther away it turns the steam off and moves to 3, so it is not checked
			// again.
			if(distanceToPlayer <= 20.0f)
			{
				
				if ( ptrScriptSteamEmit != null )
				{
					ptrScriptSteamEmit.setSteamActive = true;
				}
				else
				{
					objAttached.SetActiveRecursively(true);
				}
				
				steamActive = 2.0f;
			}
			else
			{
				if ( ptrScriptSteamEmit != null )
				{
					ptrScriptSteamEmit.setSteamInactive = true;
				}
				else
				{
					objAttached.SetActiveRecursively(false);
				}
				
				steamActive = 3.0f;
			}
		}
		
		//switch off
		if((steamActive == 2.0f) && (distanceToPlayer > 20.0f))
		{
			// Moving past 20 units while the steam is on switches it off and resets both the state
			// and the lifetime together.
			if ( ptrScriptSteamEmit != null )
			{
				ptrScriptSteamEmit.setSteamInactive = true;
			}
			else
			{
				objAttached.SetActiveRecursively(false);
			}
			
			timeAlive		= timeAliveStore;
			steamActive		= 0.0f;
			return ;
		}
	}
	
	void removeMe()
	{
		Destroy( gameObject );
	}
}
