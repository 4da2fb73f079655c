using UnityEngine;

/// <summary>
/// Explodes once health reaches zero or below; health is only read here, so whatever lowers it must
/// be in code that writes this public field.
/// </summary>
public class soundMetalScript : MonoBehaviour {



	public bool explodeOnBulletHit;
	public float health = 8f;


	private GameObject playerObject;
	private AIScript ptrScriptAIplayer;
	private VariableScript ptrScriptVariable;

	// Use this for initialization
	void Start () {
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAIplayer = (AIScript) playerObject.GetComponent(typeof(AIScript));
		ptrScriptVariable = ptrScriptAIplayer.ptrScriptVariable;

	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the explosion fires the first frame after health drops to zero
		// or below.
		if (health <= 0) {
			blowMeUp();
		}
	
	}


	//spawns the explosion, damage trigger and sound, then removes itself
	void blowMeUp(){
		Instantiate(ptrScriptVariable.parMortarExplodeSmall, transform.position, Quaternion.identity);
		Instantiate(ptrScriptVariable.objPlayerDamageTrigger, transform.position, Quaternion.identity);
		Instantiate(ptrScriptVariable.sndExplosion, transform.position, transform.rotation);
		// Destroying the object stops Update, so the explosion spawns only once.
		Destroy(gameObject);
	}
}
