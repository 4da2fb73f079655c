/*
 * Runs a forklift that can be destroyed, giving it engine sound, nearby damage smoke, proximity
 * registration with the player and a destruction sequence. Start caches the player's AIScript and
 * the sound generator, records the starting health and height, and can remove the forklift when
 * the player lacks an award. Each frame, Update scales engine volume with speed while the player
 * drives this forklift. If the forklift is not the nearest one already registered within reach, it
 * offers itself as that nearest forklift. It keeps the body level and at its starting height, and
 * it hands off to destroyForklift once health reaches zero.
 */
using UnityEngine;
 
public class ForkLiftScript : MonoBehaviour
{
    public bool randomRotation;
    public bool isDynamicCar;
    public bool destroyIfNoAward;
    
    public float health;
    public GameObject parDamage;
    public GameObject parDamage2;
    
    public GameObject objSndGenerator;
    
    SoundScript ptrScriptSound;
    
    /// <summary>
    /// Height recorded at start; Update snaps the forklift back to it every frame.
    /// </summary>
    float storeYpos;
    
    /// <summary>
    /// Health at start, used as the denominator for the damage ratio.
    /// </summary>
    float healthMax;
    float tempValue;
    float tempValue2;
    Vector3 tempVector;
    
    GameObject playerObject;
    AIScript ptrScriptAIplayer;
    
    void Start() {
        if (objSndGenerator != null) {
            ptrScriptSound = (SoundScript)objSndGenerator.GetComponent(typeof(SoundScript));
        }
        
        // healthMax must be taken before any damage, or the smoke threshold would be computed
        // against a lowered maximum.
        healthMax = health;
        playerObject = GameObject.FindWithTag("Player");
        ptrScriptAIplayer = (AIScript)playerObject.GetComponent(typeof(AIScript));
        
        if (destroyIfNoAward && !ptrScriptAIplayer.ptrScriptVariable.awardExtraForkLift) {
            Destroy(this.gameObject);
        }
        
        storeYpos = transform.position.y;
        if (randomRotation) {
            transform.eulerAngles = new Vector3(0, Random.value * 360, 0);
        }
    }
    
    void Update() {
        if (ptrScriptSound != null && ptrScriptAIplayer != null) {
            if (ptrScriptAIplayer.objForkLift == gameObject) {
                tempVector = rigidbody.GetPointVelocity(transform.position);
                // Volume is 0.4 plus speed divided by 6, capped at 1.0; a speed of 3 gives 0.9,
                // and any speed of 3.6 or more gives 1.0.
                ptrScriptSound.audioVolume = 0.4f + Mathf.Min(tempVector.magnitude / 6, 0.6f);
                
                Debug.Log(tempVector.magnitude);
            }
            else {
                ptrScriptSound.audioVolume = 0.4f;
            }
            
            // A paused game (time scale 0) silences the engine whatever the branch above set.
            if (Time.timeScale == 0) {
                ptrScriptSound.audioVolume = 0;
            }
        }
        
        if (health <= 0) {
            destroyForklift();
        }
        else {
            if (isDynamicCar && playerObject != null) {
                // AIScript.objForkLiftRadius ends up holding the nearest dynamic forklift within
                // 3.5 units: an empty slot is taken, a nearer forklift replaces the current one,
                // and a forklift that moves out of range clears the slot only if it holds it.
                if (ptrScriptAIplayer.objForkLiftRadius == null) {
                    if (Vector3.Distance(transform.position, playerObject.transform.position) < 3.5f) {
                        ptrScriptAIplayer.objForkLiftRadius = gameObject;
                    }
                }
                else {
                    if (Vector3.Distance(transform.position, playerObject.transform.position) < 3.5f) {
                        if (Vector3.Distance(transform.position, playerObject.transform.position) < Vector3.Distance(ptrScriptAIplayer.objForkLiftRadius.transform.position, playerObject.transform.position)) {
                            ptrScriptAIplayer.objForkLiftRadius = gameObject;
                        }
                    }
                    else {
                        if (ptrScriptAIplayer.objForkLiftRadius == gameObject) {
                            ptrScriptAIplayer.objForkLiftRadius = null;
                        }
                    }
                }
            }
            
            // Emission is switched off every frame and re-enabled below only while the damage
            // conditions still hold.
            parDamage.particleEmitter.emit = false;
            parDamage2.particleEmitter.emit = false;
            
            // Health as a fraction of its starting value; smoke shows only at 0.25 or below, and
            // only within 15 units of the player while the game is not paused.
            tempValue = health / healthMax;
            if (playerObject != null && Time.timeScale > 0 && Vector3.Distance(transform.position, playerObject.transform.position) < 15) {
                if (tempValue <= 0.25f) {
                    parDamage.particleEmitter.emit = true;
                    parDamage2.particleEmitter.emit = true;
                    
                    // The emission rate grows as health falls below a quarter; a ratio of 0.1
                    // gives (0.25 - 0.1) * 50 = 7.5, and a ratio near 0 gives 12.5. Above the
                    // threshold, the value from an earlier frame is left in place.
                    tempValue2 = (0.25f - tempValue) * 50;
                }
                parDamage.particleEmitter.minEmission = tempValue2;
                parDamage.particleEmitter.maxEmission = tempValue2;
                
                parDamage2.particleEmitter.minEmission = tempValue2;
                parDamage2.particleEmitter.maxEmission = tempValue2;
            }
            
            // Pins the height and clears pitch and roll, so physics can only slide and turn the
            // forklift about y.
            transform.position = new Vector3(transform.position.x, storeYpos, transform.position.z);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
    }
    
    void destroyForklift() {
        // If the player is driving, the camera transition restarts from where the camera is now,
        // and the player is placed 1.6 units ahead of the forklift before being detached.
        if (ptrScriptAIplayer.objForkLift == gameObject) {
            ptrScriptAIplayer.cameraTransitionAmount = 0;
            ptrScriptAIplayer.cameraTransitionFrom = ptrScriptAIplayer.cameraObject.transform.position;
            playerObject.transform.position += transform.forward * 1.6f;
            
            ptrScriptAIplayer.objForkLift = null;
        }
        
        // Spawns the explosion effect 2 units above the forklift, followed by a damage trigger,
        // the wreck and the explosion sound, all from the prefabs on the player's variable script.
        Instantiate(ptrScriptAIplayer.ptrScriptVariable.parExplodeForkLift, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), transform.rotation);
        
        Instantiate(ptrScriptAIplayer.ptrScriptVariable.objPlayerDamageTriggerLarge, transform.position, Quaternion.identity);
        
        Instantiate(ptrScriptAIplayer.ptrScriptVariable.objForkLiftDestroyed, transform.position, transform.rotation);
        
        Instantiate(ptrScriptAIplayer.ptrScriptVariable.sndExplosion, transform.position, transform.rotation);
        
        Destroy(this.gameObject);
    }
}
