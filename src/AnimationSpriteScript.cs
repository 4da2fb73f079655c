/*
 * Each frame copies the parent AIScript's spriteSheetOffset onto both the main texture and the
 * normal map, so the parent's AI chooses the sprite frame shown.
 */
using UnityEngine;

public class AnimationSpriteScript : MonoBehaviour {

	public GameObject parentObject;
	AIScript ptrScriptAI;
	
	void Start () {
		if (parentObject != null) {
			ptrScriptAI = (AIScript)parentObject.GetComponent(typeof(AIScript));
		}
	}

	void Update () {
		if (ptrScriptAI != null) {
			renderer.material.SetTextureOffset ("_MainTex", ptrScriptAI.spriteSheetOffset);
			renderer.material.SetTextureOffset ("_BumpMap", ptrScriptAI.spriteSheetOffset);
		}
	}
}
