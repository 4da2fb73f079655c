using UnityEngine;

public class SpawnMasterScript : MonoBehaviour
{

    public GameObject objSpawnOnTime;
	public GameObject objSpawnAlien;
	public GameObject objSpawnAlienAgile;
	public GameObject objSpawnAlienStrong;
	public GameObject objSpawnAlienHatcher;
	
	
	public GameObject objTemp;
	public float timeSpawning;
	

	
	//vars for spawn patterns
	private float waveBreakSize;
	public float waveBreakTime;
	public float waveBreakSizeMax;
	public float aliensToSpawn;
		public float alienAgileToSpawn;
		public float alienStrongToSpawn;
	
		public float timeSinceLastSpawn;
		public float timeSinceLastHordeSpawn;		
	           public float timeToSpawnSurvivalWave;
        /// <summary>
        /// Spawn points closer than 15 units or, for enemies, farther than 45 units from the player
        /// are never used.
        /// </summary>
        private float nearestSpawnPosDistance = 15f;
        private float farSpawnPosDistance = 45f;
       
		
	//Pro Spawn stats
	public float timeToSpawn = 5;
	public float timeToSpawnHorde = 30;
	public float aliensToSpawnIncrement = 10f;
		public float hordeToSpawnIncrement = 20f;
	
	
	private float timeBreak = 6f;
	private Quaternion tempQuat = Quaternion.identity;
	
	
	private GameObject playerObject;
	private AIScript ptrScriptAI;
	public VariableScript ptrScriptVariable;
	
	
	private GameObject objCreatePosition;
	
	private int i;
	private int j;
	private int k;
	private int l;
	private float tempValue;
	private float tempValue2;
	private bool spawnCratesState;
	private bool spawnCratesState2;
	// One slot more than the 17 positions, so the random roll's index count is always a null slot.
	public GameObject[] objSpawnPosStore = new GameObject[18];
	public GameObject[] objSpawnWeaponPosStore = new GameObject[18];
	public GameObject[] objSpawnCivillianPosStore = new GameObject[18];
	
	//Vector3 checker
	Vector3                         tempVector;
	//----------------------------------------------------------------
	public float spawnPositionCount;
	//----------------------------------------------------------------
	private float hordeSizeMultiplier = 2f;
	//----------------------------------------------------------------

	

	
	// Use this for initialization
	void Start ()
	{
		//set var refs
		playerObject = GameObject.FindWithTag("Player");
		ptrScriptAI = (AIScript) playerObject.GetComponent(typeof(AIScript));	
		ptrScriptVariable = ptrScriptAI.ptrScriptVariable;              
		
		// Starting at the full horde interval rather than zero.
		timeSinceLastHordeSpawn = timeToSpawnHorde; 
		timeToSpawnSurvivalWave = 5f;
		
		
		//Start Dead End Mode from difficulty level 15
		if (ptrScriptAI.ptrScriptVariable.isSurvivalDeadEndMode)
		{
		 // Dead End Mode skips the lower levels by forcing the difficulty to 15 at start.
		 ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty = 15f;
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
				//kill switch - aka dont update if the player has died
				//  also a check to see if the player exists yet, so we dont
				//  get static errors
		
		if(ptrScriptVariable.gameMode == ptrScriptVariable.isMissionRescueMode)
		{

			// Civilians spawn only while fewer than 7 exist and the player is within 15 units of
			// this spawner.
			if (ptrScriptVariable.spawnCivs < 7 && playerObject != null) {
			tempValue = Vector3.Distance (playerObject.transform.position, transform.position);
			if (tempValue < 15) {
			spawnCivillian ();
				}
			}
			if (ptrScriptVariable.civilliansSaved >= ptrScriptVariable.civilliansToRescueGoal) 
			{
			ptrScriptVariable.missionComplete = true;
			}
		}
		
		
		// This return comes after the rescue block, so rescue completion is still checked when the
		// player object is gone.
		if(playerObject == null)
		{
			return;
		}
		
		
		if (playerObject != null && ptrScriptAI.ptrScriptVariable.gameFreezeState == false)
		{
		
		// COMPLETE OECTERMINATION IN EXTRACT MODE
		if(ptrScriptVariable.gameMode == ptrScriptAI.ptrScriptVariable.isMissionExtractMode)
		{
			if (ptrScriptAI.ptrScriptVariable.survivorsRemaining == 0)
			{
				ptrScriptVariable.missionComplete = true;
			}	
		}	
		
		// COMPLETE OECTERMINATION IN EXTERMINATE MODE		
		if(ptrScriptVariable.gameMode == ptrScriptAI.ptrScriptVariable.isMissionExterminateMode)
		{
			// Exterminate completes only when all three hold at once: timeSpawning is exactly 0,
			// difficulty is exactly 20, and 10 or fewer enemies remain.
			if (ptrScriptAI.ptrScriptVariable.timeSpawning == 0)
			{
				if (ptrScriptAI.ptrScriptVariable.survivalLevelDifficulty == 20)
				{
					if (ptrScriptAI.ptrScriptVariable.enemyCount <= 10)
				{
						
					ptrScriptVariable.missionComplete = true;
				}
			}
			}
		}
		
		
		
		//--------- Start Spawing stuff, eg when to spawn certain types of enemies and how often
		HandleSpawnCalculation();
		HandleSpawning();
		
		} // end update with game freeze check
		
		
		
		
		
	}
	
	
	// fills the counters that HandleSpawning spends
	void HandleSpawnCalculation ()
	{
		if (ptrScriptVariable.isSurvivalMode)
		{
			// the next wave comes timeBreak seconds after the last one is spent and dead
			if (aliensToSpawn <= 0 && alienAgileToSpawn <= 0 && alienStrongToSpawn <= 0 && ptrScriptVariable.enemyCount <= 0)
			{
				timeToSpawnSurvivalWave -= Time.deltaTime;
				if (timeToSpawnSurvivalWave <= 0)
				{
					timeToSpawnSurvivalWave = timeBreak;
					ptrScriptVariable.survivalLevelDifficulty += 1;
					
					// wave sizes as GUIScript's level-skip button counts them
					tempValue = ptrScriptVariable.survivalLevelDifficulty;
					if (tempValue >= 20)
					{
						aliensToSpawn = 5 + tempValue*2 + (tempValue-19)*4;
					}
					else
					{
						aliensToSpawn = 5 + tempValue*3;
					}
					if (tempValue >= 8)
					{
						alienStrongToSpawn = 4 + (tempValue-7)*3;
					}
					if (tempValue >= 15)
					{
						for (k = (int)(1 + (tempValue-14)*0.25f); k > 0; k--)
						{
							spawnAtWeaponPosition(objSpawnAlienHatcher);
						}
					}
					
					spawnCrates();
					if (ptrScriptVariable.friendliesAlive < 2)
					{
						FindRandomFriendlySpawnPosition();
						if (objSpawnWeaponPosStore[i] != null)
						{
							objTemp = new GameObject[] {ptrScriptVariable.objFriendlyMachineGun, ptrScriptVariable.objFriendlyShotgun,
								ptrScriptVariable.objFriendlySniper}[(int)Mathf.Min(Random.value * 3, 2)];
							Instantiate(objTemp, objSpawnWeaponPosStore[i].transform.position, Quaternion.identity);
						}
					}
				}
			}
		}
		// exterminate mode spawns only while its spawning time lasts, and counts it down to exactly 0
		else if (ptrScriptVariable.gameMode != ptrScriptVariable.isMissionExterminateMode || ptrScriptVariable.timeSpawning > 0)
		{
			if (ptrScriptVariable.gameMode == ptrScriptVariable.isMissionExterminateMode)
			{
				ptrScriptVariable.timeSpawning = Mathf.Max(ptrScriptVariable.timeSpawning - Time.deltaTime, 0);
			}
			if (ptrScriptVariable.alienSpawnState)
			{
				timeSinceLastSpawn += Time.deltaTime;
				if (timeSinceLastSpawn >= timeToSpawn)
				{
					timeSinceLastSpawn = 0;
					aliensToSpawn += aliensToSpawnIncrement * ptrScriptVariable.currentRoomDifficulty;
				}
			}
			if (ptrScriptVariable.hordeSpawnState)
			{
				timeSinceLastHordeSpawn += Time.deltaTime;
				if (timeSinceLastHordeSpawn >= timeToSpawnHorde)
				{
					timeSinceLastHordeSpawn = 0;
					alienAgileToSpawn += hordeToSpawnIncrement * hordeSizeMultiplier;
				}
			}
		}
		
		// set when a civilian is saved
		if (ptrScriptVariable.levelUpWithCratesState)
		{
			ptrScriptVariable.levelUpWithCratesState = false;
			spawnCrates();
		}
	}
	
	// a random weapon pickup, a medkit and a random ammo crate, each at its own crate position
	void spawnCrates ()
	{
		spawnAtWeaponPosition(new GameObject[] {ptrScriptVariable.objPickupWeaponMachineGun, ptrScriptVariable.objPickupWeaponShotgun,
			ptrScriptVariable.objPickupWeaponFlameThrower, ptrScriptVariable.objPickupWeaponSniper}[(int)Mathf.Min(Random.value * 4, 3)]);
		spawnAtWeaponPosition(ptrScriptVariable.objPickupWeaponHealth);
		spawnAtWeaponPosition(new GameObject[] {ptrScriptVariable.ammoCollectShortBurst, ptrScriptVariable.ammoCollectRifle,
			ptrScriptVariable.ammoCollectShotgun, ptrScriptVariable.ammoCollectSniper}[(int)Mathf.Min(Random.value * 4, 3)]);
		ptrScriptVariable.GUIweaponDropState = 1;
	}
	
	void spawnAtWeaponPosition (GameObject objToSpawn)
	{
		FindRandomWeaponPosition();
		if (objSpawnWeaponPosStore[i] != null)
		{
			Instantiate(objToSpawn, objSpawnWeaponPosStore[i].transform.position, Quaternion.identity);
		}
	}
	
	void spawnCivillian ()
	{
		FindRandomCivillianPosition();
		if (objSpawnCivillianPosStore[i] != null)
		{
			Instantiate(ptrScriptVariable.objCivillian, objSpawnCivillianPosStore[i].transform.position, Quaternion.identity);
			ptrScriptVariable.spawnCivs += 1;
		}
	}


    /// <summary>
    /// Collects crate spawn points farther than 15 units from the player into a packed list, then
    /// picks a random index in i; the chosen index is left in the shared field i.
    /// </summary>
    private void FindRandomWeaponPosition()
    {
        // Junk Variables
        i = 0;
        // Clears every slot so no entry from an earlier search survives past the new count.
        while (i < 17)
        {
            objSpawnWeaponPosStore[i] = null;
            i++;
        }
        l = 0;
        spawnPositionCount = 0f;

        //Iterate & search though all spawn points
        i = 0;
        while (i < 17)
        {
            if (ptrScriptAI.ptrScriptVariable.objCrateSpawnPositions[i] != null)
            {
                // measure checked against player position
                float distance = Vector3.Distance(ptrScriptAI.ptrScriptVariable.objCrateSpawnPositions[i].transform.position, playerObject.transform.position);
                if (distance > nearestSpawnPosDistance)
                {   // save position in record & increment count
                    // l packs matches to the front, so slots 0 to count-1 are filled and the rest
                    // stay null.
                    objSpawnWeaponPosStore[l] = ptrScriptAI.ptrScriptVariable.objCrateSpawnPositions[i];
                    spawnPositionCount++;
                    l++;
                }
            }
            i++;
        }
        j = 0;
        while (j < 17)
        {   // jump to random record 
            // The 0.99 lets the roll reach index count, which is always null, so the retry loop
            // runs; with 3 matches the roll covers 0 to 3. Up to 17 tries, after which i may still
            // point at a null slot.
            i = (int)Mathf.Floor((Random.value * (spawnPositionCount + 0.99f)));
            if (objSpawnWeaponPosStore[i] != null)
            {
                break;
            }
            j++;
        }
    }

    // Civillian version of the weapon position search
    private void FindRandomCivillianPosition()
    {
        i = 0;
        while (i < 17)
        {
            objSpawnCivillianPosStore[i] = null;
            i++;
        }
        l = 0;
        spawnPositionCount = 0f;
        i = 0;
        while (i < 17)
        {
            if (ptrScriptAI.ptrScriptVariable.objCivillianSpawnPositions[i] != null)
            {
                float distance = Vector3.Distance(ptrScriptAI.ptrScriptVariable.objCivillianSpawnPositions[i].transform.position, playerObject.transform.position);
                if (distance > nearestSpawnPosDistance)
                {
                    objSpawnCivillianPosStore[l] = ptrScriptAI.ptrScriptVariable.objCivillianSpawnPositions[i];
                    spawnPositionCount++;
                    l++;
                }
            }
            i++;
        }
        j = 0;
        while (j < 17)
        {
            i = (int)Mathf.Floor((Random.value * (spawnPositionCount + 0.99f)));
            if (objSpawnCivillianPosStore[i] != null)
            {
                break;
            }
            j++;
        }
    }

    // weapon position pure BUT with aggro check
    private void FindRandomFriendlySpawnPosition()
    {
        i = 0;
        while (i < 17)
        {
            objSpawnWeaponPosStore[i] = null;
            i++;
        }
        l = 0;
        spawnPositionCount = 0f;
        i = 0;
        while (i < 17)
        {
            if (ptrScriptAI.ptrScriptVariable.objCrateSpawnPositions[i] != null)
            {
                float distance = Vector3.Distance(ptrScriptAI.ptrScriptVariable.objCrateSpawnPositions[i].transform.position, playerObject.transform.position);
                // Same as the weapon search, but only points between 15 and 35 units from the
                // player qualify.
                if ((distance > nearestSpawnPosDistance) && (distance < 35f))
                {
                    objSpawnWeaponPosStore[l] = ptrScriptAI.ptrScriptVariable.objCrateSpawnPositions[i];
                    spawnPositionCount++;
                    l++;
                }
            }
            i++;
        }
        j = 0;
        while (j < 17)
        {
            i = (int)Mathf.Floor((Random.value * (spawnPositionCount + 0.99f)));
            if (objSpawnWeaponPosStore[i] != null)
            {
                break;
            }
            j++;
        }
    }
	
 
		
		// finds a place to spawn, then spawns in the spawns if need be
	void HandleSpawning ()
	{
		//WORKING - vars to store current room and player position
		// stuff and a for loop to record spawn pos that are beyond the distance thresh
		spawnPositionCount = 0f;
		// The store is rebuilt every frame, so it always reflects the player's current position.
		for(i = 0;i < 17; i ++)
		{
		objSpawnPosStore[i] = null;
		}
		
		
		j = 0;
		k = 0;
		for(i = 0;i < 17; i ++)
		{
		if(ptrScriptAI.ptrScriptVariable.objSpawnPositions[i] != null)
		{
		
		//distance to the player, saved to objSpawnPosStore if it lies between the near and far thresholds
		float distance = Vector3.Distance(ptrScriptAI.ptrScriptVariable.objSpawnPositions[i].transform.position, playerObject.transform.position);
		
		if(distance > nearestSpawnPosDistance && distance < farSpawnPosDistance)
		{
		objSpawnPosStore[k] = ptrScriptAI.ptrScriptVariable.objSpawnPositions[i];
		spawnPositionCount +=1;
		k +=1;
		}
		} 
		}
		// only run spawns if any spawn amounts are > 0
		if(aliensToSpawn <= 0 && alienAgileToSpawn <= 0 && alienStrongToSpawn <= 0)
		{
		//do nothing
		} else {
		
		// No enemy is spawned while enemyCount is at or above enemyCountMax, so the counters keep
		// waiting instead of being spent.
		if (ptrScriptAI.ptrScriptVariable.enemyCount < ptrScriptAI.ptrScriptVariable.enemyCountMax)
		{
		
		for(j = 0; j < 17; j ++)
		{
		// Same null-slot retry as the position searches; if every roll misses, nothing spawns this
		// frame.
		i = (int)Mathf.Floor(Random.value * (spawnPositionCount + 0.99f));

		if(objSpawnPosStore[i] != null)
		{
		break;
		}
		}
		
		
		if(objSpawnPosStore[i] != null)
		{
		//we found our spawn position
		objCreatePosition = objSpawnPosStore[i];
		
		// One roll per spawn decides the type; thresholds below give about a 50% share to regular
		// aliens and only 1% or 1.5% to strong ones.
		tempValue = Random.value;
		objSpawnOnTime = objSpawnAlien;

		//if all spawn types are allowed
		if(alienAgileToSpawn > 0 && aliensToSpawn > 0 && alienStrongToSpawn > 0)
		{
		if(tempValue > 0.5f)
		{
		aliensToSpawn -=1f;
		} 
		else 
		{
		//SUPER HARD SURVIVAL
		if (ptrScriptVariable.gameMode == ptrScriptVariable.isMissionExterminateMode && ptrScriptVariable.survivalLevelDifficulty >= 20)
		{
		// At Exterminate difficulty 20 or higher the strong chance rises from 1% to 1.5% of rolls.
		if (tempValue >= 0.015f) 
		{
		alienAgileToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienAgile;
		} 
		else 
		{
		alienStrongToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienStrong;
		}
		}
		
		//SURVAIL
		else if (tempValue > 0.01f) 
		{
		alienAgileToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienAgile;
		} 
		else 
		{
		alienStrongToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienStrong;
		}
		}
		}
		
		//only agile alien spawn types are allowed
		else if(alienAgileToSpawn > 0 && aliensToSpawn > 0 && alienStrongToSpawn <= 0)
		{
		if(tempValue > 0.5f)
		{
		aliensToSpawn -=1f;
		} else {
		alienAgileToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienAgile;;
		}
		}
		
		//only strong alien types are allowed, this may cause the cube to spawn in a spawn position and kill itself
		else if(alienStrongToSpawn > 0 && aliensToSpawn > 0 && alienAgileToSpawn <= 0)
		{
		if(tempValue > 0.01f)
		{
		aliensToSpawn -=1f;
		} else {
		alienStrongToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienStrong;
		}
		}
		
		//no regular alien spawn types are allowed
		else if(alienAgileToSpawn > 0 && alienStrongToSpawn > 0 && aliensToSpawn <= 0)
		{
		if(tempValue > 0.99f)
		{
		alienStrongToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienStrong;
		} else {
		alienAgileToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienAgile;
		}
		}
		
		//else assume that agile aliens are only spawning
		else if(alienAgileToSpawn > 0)
		{
		alienAgileToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienAgile;
		}
		
		//strong aliens only
		else if(alienStrongToSpawn > 0)
		{
		alienStrongToSpawn -=1f;
		objSpawnOnTime = objSpawnAlienStrong;
		}
		
		//finally, spawn regular aliens only
		else if(aliensToSpawn > 0)
		{
		aliensToSpawn -=1f;
		} else {
		// Unreachable when the earlier all-zero check passed, but stops Instantiate from running
		// with nothing to spawn.
		return;
		}
		
		
		//spawn in enemies
		Instantiate(objSpawnOnTime, objCreatePosition.transform.position, Quaternion.identity);
		
		
		} 
		
		
		
		
		
		
		}
		}	
		
		
		
		
		
	}

}
