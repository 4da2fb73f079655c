/*
 * Keeps a grenade flat at height 0.7, turns its light red after one second, and makes it explode
 * once its health reaches zero. Contact with the player, or with any AIScript holder that is not
 * friendly, counts only after that first second. The explosion spawns the blast effect, a damage
 * trigger and a sound, all taken from the player's VariableScript, and then destroys the grenade.
 */
using UnityEngine;

public class GrenadeScript : MonoBehaviour {
	public float	health				= 1.0f;
	public float	damageOnCollision	= 140.0f;
	public float	timeSpentAlive		= 0;
	public GameObject objLightBlink;
	
	private Vector3 tempVector;
	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	private AIScript ptrScriptAI;
	
	void Start()
	{
		playerObject = GameObject.FindWithTag("Player");
		// The player's AIScript supplies the material and the prefabs used later, so this lookup
		// has to succeed before Update or removeMe run.
		if(playerObject != gameObject)ptrScriptAIplayer		= (AIScript)playerObject.GetComponent(typeof(AIScript));
		
		tempVector = transform.position - playerObject.transform.position;
	}
	
	private void Update () {
		if (objLightBlink != null)
		{
			timeSpentAlive += Time.deltaTime;
			if (timeSpentAlive > 1.0f)
			{
				// The red material is assigned again on every frame after the first second.
				objLightBlink.renderer.material = ptrScriptAIplayer.ptrScriptVariable.matLightBlinkRed;
			}
		}
		if		(health <= 0)
		{
			removeMe();
		}
		
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		// Each frame clears the tilt, pins the height to 0.7 and moves x forward by 0.0001.
		transform.position = new Vector3(transform.position.x + 0.0001f, 0.7f, transform.position.z);
	}
	
	private void OnCollisionEnter ( Collision Other ) 
	{
		// If this projectile hits something ...
		CheckCollision(Other.gameObject);
	}
	
	private void OnCollisionStay ( Collision Other )
	{
		CheckCollision(Other.gameObject);
	}
	
	/// <summary>
	/// Contact before one second is ignored. Example: a touch at 0.5 s does nothing, but the same
	/// contact still held at 1.1 s sets health to 0 through OnCollisionStay, and the grenade
	/// explodes on the next Update.
	/// </summary>
	private void CheckCollision( GameObject Other )
	{
		//check if we hit a player or enemy
		if(Other.GetComponent(typeof(AIScript)) != null)
		if (timeSpentAlive > 1.0f)
		{
		
			ptrScriptAI		= (AIScript)Other.GetComponent(typeof(AIScript));
			if ((ptrScriptAI.thisIsPlayer) || (!ptrScriptAI.isFriendly))
			{
				health = 0;
			}
		}
	}
	
	/// <summary>
	/// All three prefabs are spawned at the grenade's position before the object is destroyed.
	/// </summary>
	private void removeMe()
	{
		Instantiate(ptrScriptAIplayer.ptrScriptVariable.parMortarExplode, transform.position, Quaternion.identity);
		Instantiate(ptrScriptAIplayer.ptrScriptVariable.objPlayerDamageTriggerLarge, transform.position, Quaternion.identity);
		Instantiate(ptrScriptAIplayer.ptrScriptVariable.sndExplosion, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
