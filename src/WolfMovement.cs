/*
 * Drives a NavMeshAgent wolf that chases the player while any picked prey animal is active, and
 * otherwise heads for waypoints from target. Start reads the level from the __SettingsGame object
 * and lets LevelGO destroy wolves not used at that level, then runs the six *Path methods. Update
 * re-runs them when the stopped agent is near its destination. ReceiveTrigger, called by
 * TriggerDetect with phase 0, 1 or 2, switches biting, area following and the chase. The *Path
 * methods share the prey picks, dbPathValue and D_Path with Update. After WolfDeath or WolfStop
 * clear isAlive, Update and ReceiveTrigger do nothing.
 */
using UnityEngine;

public class WolfMovement : MonoBehaviour {

	// Here you can see the logic of wolf. While any prey animal is active the wolf chases the player,
	// otherwise it walks between the targets. Steering is Controlled	by NavMeshAgent property.
	
	// Here we connect to the animator component and inform the Animator about the speed of the enemy
	// with parameter Speed
	
	//Important para.: we have here several scripts connected together. To see the connected events just serch (ctrl + F) ReceiveTrigger.
	
	//Create a target for wolf
	public Transform[] target;
	
	/// <summary>
	/// Prey pools, one per kind. Each pool needs at least one element, because index 0 is read even
	/// when no random pick succeeds.
	/// </summary>
	public Transform[] DeerArray;

	public Transform[] RabbitArray;

	public Transform[] BeerArray;

	public Transform[] StagArray;

	public Transform[] BoarArray;

	public Transform[] PigArray;

	/// <summary>
	/// The current pick from each pool, refreshed by the *Path methods; the stay branch of
	/// ReceiveTrigger chases the player while any of them is active.
	/// </summary>
	private Transform Rabbit;

	private Transform Beer;

	private Transform Stag;

	private Transform Boar;

	private Transform Pig;

	private Transform Deer;

	public Transform player;
	
	NavMeshAgent agent;
	Animator anim;
	private bool GameOver;

	float dist;
	/// <summary>
	/// Counts chase decisions made by the *Path methods. Once it reaches target.Length, the next
	/// *Path call resets it to 0 instead of setting a destination.
	/// </summary>
	public int dbPathValue;
	/// <summary>
	/// Set by every *Path call while the agent is enabled and cleared by Update, so Update re-plans
	/// at most once each time it clears this flag.
	/// </summary>
	bool D_Path;
	bool isDistCondition;
	/// <summary>
	/// Set by a wall enter and cleared by a wall exit; stay events only steer the wolf while it is
	/// true.
	/// </summary>
	bool isBeastFollowing;
	private Vector3 movment;

	public bool isAlive;
	
	public float destroyAfter = 5;
	
	private int gameStatusCheck;
	private int killWolf;
	/// <summary>
	/// Starts true and is cleared on the first stopped frame, which does nothing else; no code sets
	/// it back.
	/// </summary>
	private bool isCondition = true;

	private Bullet bullet;

	private SettingsGame settingsGO;
	private int levelNum;

	//Variable to get instance information
	public int enemyNumber;
	/// <summary>
	/// LevelGO lists only kind 1 with counters 1 to 6, so a wolf whose enemyNumber is not 1 is
	/// never destroyed there.
	/// </summary>
	public int enemyCounter;

	public wolf_Death wolfDeath;
	
	
	void Start () {

		//Initialize the NavMeshAgent and the Animator
		agent = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator>();
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();

		levelNum = settingsGO.GetGameLevel();
		// LevelGO may destroy this wolf; the object is removed at the end of the frame, so the
		// rest of Start still runs. The return value is not used.
		LevelGO(levelNum);
		
		//Initialize all variable
		dbPathValue = 0;
		D_Path = false;
		isDistCondition = false;
		isBeastFollowing = false;
		GameOver = false;

		isAlive = true;
		
		// Each call may set a new destination, so the last call that sets one decides where the
		// wolf first goes.
		DeerPath();

		RabbitPath();

		BeerPath();

		BoarPath();

		StagPath();

		PigPath();
	}
	
	void Update () {

		if(isAlive){
			// Measured against the agent's current destination, whichever call last set it.
			dist = Vector3.Distance(transform.position, agent.destination);
			//Animator have to know about velocity of the wolf
			if(agent.velocity.magnitude > 0.01f){
				// Speed is only written while the agent moves, so when it stops the animator keeps
				// the last value it got.
				anim.SetFloat("Speed", agent.velocity.magnitude);
			}else{
				if(isCondition){
					isCondition = false;
				}else{
					// dist is the way left to the destination. Within 10 of it, isDistCondition
					// alternates between stopped frames, so the wolf re-plans on every second one.
					if(dist < 10 && isDistCondition){
						if(!D_Path){
							DeerPath();
							RabbitPath();
							BeerPath();
							BoarPath();
							StagPath();
							PigPath();
						}
						isDistCondition = false;
					}else if(dist < 20 && !isDistCondition){
						isDistCondition = true;
						D_Path = false;
					}
				}
			}
		}
		bullet = GetComponent<Bullet>();
	
	}
	
	// Creat for visibility of object at the diffrent level
	private bool SceneObjectVisibility(int type, int counter, bool visible){

		// Acts only when both type and counter match this wolf: true keeps it, false destroys it.
		// A pair that does not match also returns false, so LevelGO goes on to the next pair.
		if(type == enemyNumber && counter == enemyCounter && visible){
			return true;
		}else if(type == enemyNumber && counter == enemyCounter && !visible){
			Destroy(gameObject);
			return false;
		}
		return false;
	}
	
	public void LionAttack(bool flag){
		// Sets the bite flag directly, outside the contact logic of ReceiveTrigger.
		anim.SetBool("ShouldBite",flag);
	}
	
	// Reacts to the triggers: bite on contact, chase the player inside the area, walk the path outside it
	public void ReceiveTrigger(bool isWolf, bool isWall, int isEnter,GameObject goT, GameObject goOf){
		
		//Wolf will try to attack
		if(isEnter == 0 && !isWall && !goT.GetComponent<TriggerDetect>().isWall && !goOf.GetComponent<TriggerDetect>().isWall && isAlive){
			// Phase 0 with no wall flag on the sender, on goT (the wolf's own collider) or on goOf
			// (the other object) starts the bite animation.
			anim.SetBool("ShouldBite",true);
			
		//Wolf entered the area
		}else if(isEnter == 0 && isWall && isAlive){
			// isWall is the sender's flag, so this runs when a wall object reports the wolf
			// entering; stay events then keep the chase going.
			isBeastFollowing = true;
			
			// Replaced at the end of this branch, so the agent leaves at 3.5 to 5.
			agent.speed = Random.Range(1.0f, 2);

			// Try to find active deer
			int indexDeer = RandomDeer();
			
			// If the random pick is missing or inactive, the first active deer in the pool is used
			// instead; if none is active, Deer keeps its old value.
			if(DeerArray[indexDeer] == null || !DeerArray[indexDeer].gameObject.activeInHierarchy){
				foreach(Transform tmp in DeerArray){
					if(tmp != null && tmp.gameObject.activeInHierarchy){
						Deer = tmp;
						break;
					}
				}
			}else{
				Deer = DeerArray[indexDeer].transform;
			}

			// Try to find active rabbit
			int indexRabbit = RandomRabbit();

			if(RabbitArray[indexRabbit] == null || !RabbitArray[indexRabbit].gameObject.activeInHierarchy){

				foreach(Transform tmp in RabbitArray){
					if(tmp != null && tmp.gameObject.activeInHierarchy){
						Rabbit = tmp;
						break;
					}
				}
			}else{
				Rabbit = RabbitArray[indexRabbit].transform;
			}
			
			// Only deer and rabbit are picked again here; the other four picks keep the values
			// from the last *Path calls.
			agent.SetDestination(player.transform.position);
			agent.speed = Random.Range(3.5f, 5);
			
		//Wolf finished to atack
		}else if(isEnter == 2 && !isWall && !goT.GetComponent<TriggerDetect>().isWall && !goOf.GetComponent<TriggerDetect>().isWall && isAlive){
			// Exit from a non-wall contact ends the bite and plans again from the deer pool only.
			anim.SetBool("ShouldBite",false);
			DeerPath();
			
		//Wolf left the area
		}else if(isEnter == 2 && isWall && isAlive){
			// Leaving the area stops stay-driven steering. The speed drops to the walking value
			// 1.2, and DeerPath may then raise it again if a deer is active.
			isBeastFollowing = false;
			agent.speed = 1.2f;
			DeerPath();
			
		// Wolf keeps following while inside the area
		}else if(isEnter == 1 && isBeastFollowing && isAlive){

			// Checks that at least one prey reference is set; an unset or destroyed one counts as
			// not active.
			if(Deer != null || Rabbit != null || Beer != null || Stag != null || Boar != null || Pig != null){
				// One active pick is enough for the chase, even if the other five are null or
				// inactive.
				if((Deer != null && Deer.gameObject.activeInHierarchy) || (Rabbit != null && Rabbit.gameObject.activeInHierarchy) || (Beer != null && Beer.gameObject.activeInHierarchy) || (Boar != null && Boar.gameObject.activeInHierarchy) || (Stag != null && Stag.gameObject.activeInHierarchy) || (Pig != null && Pig.gameObject.activeInHierarchy)){
					agent.SetDestination(player.transform.position);
					agent.speed = Random.Range(3.5f, 5);
				//Look at the player
					transform.LookAt(player.transform.position);
				} else{
					// dbPathValue can equal target.Length after the *Path calls, so it wraps to 0
					// here as the next *Path call would.
					agent.SetDestination(target[dbPathValue % target.Length].position);
					agent.speed = 1.2f;
				}
			}
		}
	}
	

	
	// Change behavior of the wolf, when they are Death
	
	public void WolfDeath(){
		// The isAlive guard makes the death steps run once, even if several hits arrive.
		if(isAlive){
			GameObject sounds = GameObject.Find("__SoundsGame");
			// Requires a __SoundsGame object in the scene; HitMsg goes to whichever of its scripts
			// has that method.
			sounds.SendMessage("HitMsg");
			killWolf = killWolf + 1;
			anim.SetBool("ShouldDeath",true);
			agent.speed = 0f;
			isAlive = false;
			
			// wolfDeath must be assigned in the Inspector before the first death.
			wolfDeath.updateKils();
			
			WolfHide();
		}
		
	}
	
	public void WolfStop(){
		if(isAlive){
			// Stops the wolf like a death but without the sound, the kill count or the delayed
			// destroy; since isAlive becomes false, a later WolfDeath does nothing.
			print ("wolf Stop");
			anim.SetBool("ShouldDeath",true);
			agent.speed = 0f;
			anim.SetFloat("Speed", 0f);
			agent.Stop();
			isAlive =false;
		}
		
	}
	
	//****************************************Choosing the goal of the wolf ****************************************
	//Used in Start(), Update() and ReceiveTrigger()

	void DeerPath(){
		
		// Pick a random active deer
		int indexDeer = RandomDeer();
		
		// Same fallback as in ReceiveTrigger: if the random index is null or inactive, the first
		// active deer is used. If no deer is active, Deer keeps its previous value.
		if(DeerArray[indexDeer] == null || !DeerArray[indexDeer].gameObject.activeInHierarchy){
	
			foreach(Transform tmp in DeerArray){
				if(tmp != null && tmp.gameObject.activeInHierarchy){
					Deer = tmp;
					break;
				}
			}
		}else{
			Deer = DeerArray[indexDeer].transform;
		}

		// A disabled agent gets no destination, and D_Path stays as it was.
		if(agent.enabled){
			// Example with three waypoints and all prey active: the six calls in Start move
			// dbPathValue 0, 1, 2, 3. The fourth call resets it to 0 without steering, and the
			// last two move it to 1 and 2.
			if(dbPathValue < target.Length){	
				if(Deer != null){
					if(Deer.gameObject.activeInHierarchy){
						agent.SetDestination(player.transform.position);
						agent.speed = Random.Range(3.5f, 5);
						dbPathValue ++;
					}else{
						// Integer Random.Range excludes the upper bound, so the index always lands
						// inside target.
						agent.SetDestination(target[Random.Range(0, target.Length)].position);
						agent.speed = 1.2f;
					}
				}
			}else{
				// Only the counter resets here; the destination stays whatever an earlier call
				// set.
				dbPathValue = 0;
			}
			D_Path = true;
		}		
	}

	void RabbitPath(){
		
		// Pick a random active rabbit
		int indexRabbit = RandomRabbit();
		
		// Same steps as DeerPath, for the rabbit pool.
		if(RabbitArray[indexRabbit] == null || !RabbitArray[indexRabbit].gameObject.activeInHierarchy){
			
			foreach(Transform tmp in RabbitArray){
				if(tmp != null && tmp.gameObject.activeInHierarchy){
					Rabbit = tmp;
					break;
				}
			}
		}else{
			Rabbit = RabbitArray[indexRabbit].transform;
		}
		
		if(agent.enabled){
			if(dbPathValue < target.Length){	
				if(Rabbit != null){
					if(Rabbit.gameObject.activeInHierarchy){
						agent.SetDestination(player.transform.position);
						agent.speed = Random.Range(3.5f, 5);
						dbPathValue ++;
					}else{
						agent.SetDestination(target[Random.Range(0, target.Length)].position);
						agent.speed = 1.2f;
					}
				}
			}else{
				dbPathValue = 0;
			}
			D_Path = true;
		}		
	}

	void BeerPath(){
		
		// Pick a random active bear
		int indexBeer = RandomBeer();
		
		// Same steps as DeerPath, for the bear pool.
		if(BeerArray[indexBeer] == null || !BeerArray[indexBeer].gameObject.activeInHierarchy){
			
			foreach(Transform tmp in BeerArray){
				if(tmp != null && tmp.gameObject.activeInHierarchy){
					Beer = tmp;
					break;
				}
			}
		}else{
			Beer = BeerArray[indexBeer].transform;
		}
		
		if(agent.enabled){
			if(dbPathValue < target.Length){	
				if(Beer != null){
					if(Beer.gameObject.activeInHierarchy){
						agent.SetDestination(player.transform.position);
						agent.speed = Random.Range(3.5f, 5);
						dbPathValue ++;
					}else{
						agent.SetDestination(target[Random.Range(0, target.Length)].position);
						agent.speed = 1.2f;
					}
				}
			}else{
				dbPathValue = 0;
			}
			D_Path = true;
		}		
	}

	void StagPath(){
		
		// Pick a random active stag
		int indexStag = RandomStag();
		
		// Same steps as DeerPath, for the stag pool.
		if(StagArray[indexStag] == null || !StagArray[indexStag].gameObject.activeInHierarchy){
			
			foreach(Transform tmp in StagArray){
				if(tmp != null && tmp.gameObject.activeInHierarchy){
					Stag = tmp;
					break;
				}
			}
		}else{
			Stag = StagArray[indexStag].transform;
		}
		
		if(agent.enabled){
			if(dbPathValue < target.Length){	
				if(Stag != null){
					if(Stag.gameObject.activeInHierarchy){
						agent.SetDestination(player.transform.position);
						agent.speed = Random.Range(3.5f, 5);
						dbPathValue ++;
					}else{
						agent.SetDestination(target[Random.Range(0, target.Length)].position);
						agent.speed = 1.2f;
					}
				}
			}else{
				dbPathValue = 0;
			}
			D_Path = true;
		}		
	}

	void BoarPath(){
		
		// Pick a random active boar
		int indexBoar = RandomBoar();
		
		// Same steps as DeerPath, for the boar pool.
		if(BoarArray[indexBoar] == null || !BoarArray[indexBoar].gameObject.activeInHierarchy){
			
			foreach(Transform tmp in BoarArray){
				if(tmp != null && tmp.gameObject.activeInHierarchy){
					Boar = tmp;
					break;
				}
			}
		}else{
			Boar = BoarArray[indexBoar].transform;
		}
		
		if(agent.enabled){
			if(dbPathValue < target.Length){	
				if(Boar != null){
					if(Boar.gameObject.activeInHierarchy){
						agent.SetDestination(player.transform.position);
						agent.speed = Random.Range(3.5f, 5);
						dbPathValue ++;
					}else{
						agent.SetDestination(target[Random.Range(0, target.Length)].position);
						agent.speed = 1.2f;
					}
				}
			}else{
				dbPathValue = 0;
			}
			D_Path = true;
		}		
	}

	void PigPath(){
		
		// Pick a random active pig
		int indexPig = RandomPig();
		
		// Same steps as DeerPath, for the pig pool.
		if(PigArray[indexPig] == null || !PigArray[indexPig].gameObject.activeInHierarchy){
			
			foreach(Transform tmp in PigArray){
				if(tmp != null && tmp.gameObject.activeInHierarchy){
					Pig = tmp;
					break;
				}
			}
		}else{
			Pig = PigArray[indexPig].transform;
		}
		
		if(agent.enabled){
			if(dbPathValue < target.Length){	
				if(Pig != null){
					if(Pig.gameObject.activeInHierarchy){
						agent.SetDestination(player.transform.position);
						agent.speed = Random.Range(3.5f, 5);
						dbPathValue ++;
					}else{
						agent.SetDestination(target[Random.Range(0, target.Length)].position);
						agent.speed = 1.2f;
					}
				}
			}else{
				dbPathValue = 0;
			}
			D_Path = true;
		}		
	}

	//****************************************Finding Randomly Game Object *****************************************
	//Picking a random active game object, used by the *Path functions and ReceiveTrigger()
	
	private int RandomDeer(){
		// Walks the pool in order and gives each active entry a draw from 0 to Length-2; the first
		// entry that draws 1 wins. With 5 deer each draw hits 1 with chance 1/4, so earlier
		// entries are chosen more often. With 1 or 2 entries no draw can be 1, so the result is 0.
		for(int i = 0; i < DeerArray.Length; i++){
			if(DeerArray[i] != null){
				// A subclass such as RectTransform has a different type name, so it is never
				// picked here.
				if(DeerArray[i].GetType().Name == "Transform" && DeerArray[i].gameObject.activeInHierarchy && Random.Range(0, DeerArray.Length-1) == 1){
					return i;
				}
			}
		}
		return 0;
	}
	
	private int RandomRabbit(){
		
		for(int i = 0; i < RabbitArray.Length; i++){
			if(RabbitArray[i] != null){
				// Same draw as RandomDeer, without the type name check.
				if(RabbitArray[i].gameObject.activeInHierarchy && Random.Range(0, RabbitArray.Length-1) == 1){
					return i;
				}
			}
		}
		return 0;
	}

	private int RandomBeer(){
		for(int i = 0; i < BeerArray.Length; i++){
			if(BeerArray[i] != null){
				if(BeerArray[i].gameObject.activeInHierarchy && Random.Range(0, BeerArray.Length-1) == 1){
					return i;
				}
			}
		}
		return 0;
	}

	private int RandomStag(){
		for(int i = 0; i < StagArray.Length; i++){
			if(StagArray[i] != null){
				if(StagArray[i].gameObject.activeInHierarchy && Random.Range(0, StagArray.Length-1) == 1){
					return i;
				}
			}
		}
		return 0;
	}

	private int RandomBoar(){
		for(int i = 0; i < BoarArray.Length; i++){
			if(BoarArray[i] != null){
				if(BoarArray[i].gameObject.activeInHierarchy && Random.Range(0, BoarArray.Length-1) == 1){
					return i;
				}
			}
		}
		return 0;
	}

	private int RandomPig(){
		for(int i = 0; i < PigArray.Length; i++){
			if(PigArray[i] != null){
				// This draw runs from 0 to Length-1, so with 2 pigs each active entry has a chance
				// of 1/2.
				if(PigArray[i].gameObject.activeInHierarchy && Random.Range(0, PigArray.Length) == 1){
					return i;
				}
			}
		}
		return 0;
	}

	//Hide this object form the game
	void WolfHide (){
		// The object stays in the scene for destroyAfter seconds (5 by default) before it is
		// destroyed.
		DestroyObject(gameObject, destroyAfter);
	}
	

	//Level select
	int LevelGO(int level){
		// Example: at level 3 the wolf with enemyNumber 1 and enemyCounter 3 misses the first two
		// pairs, is destroyed at (1, 3, false), and falls through to return 2. Counters 1 and 2
		// survive. Levels 11, 12 and any unlisted level keep all six.
		switch(level) 
		{
		    case 1:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, false)) return 0;
				if(SceneObjectVisibility(1, 3, false)) return 0;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 2:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, false)) return 0;
				if(SceneObjectVisibility(1, 3, false)) return 0;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 3:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, false)) return 0;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 4:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 1;
				if(SceneObjectVisibility(1, 3, false)) return 1;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 5:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, false)) return 0;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 6:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 7:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, false)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 8:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, true)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 9:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, true)) return 0;
				if(SceneObjectVisibility(1, 5, false)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		   	case 10:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, true)) return 0;
				if(SceneObjectVisibility(1, 5, true)) return 0;
				if(SceneObjectVisibility(1, 6, false)) return 0;
		        break;
		    case 11:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, true)) return 0;
				if(SceneObjectVisibility(1, 5, true)) return 0;
				if(SceneObjectVisibility(1, 6, true)) return 0;
		        break;
		    case 12:
		    	if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, true)) return 0;
				if(SceneObjectVisibility(1, 5, true)) return 0;
				if(SceneObjectVisibility(1, 6, true)) return 0;
		        break;
		    default:
				if(SceneObjectVisibility(1, 1, true)) return 1;
				if(SceneObjectVisibility(1, 2, true)) return 0;
				if(SceneObjectVisibility(1, 3, true)) return 0;
				if(SceneObjectVisibility(1, 4, true)) return 0;
				if(SceneObjectVisibility(1, 5, true)) return 0;
				if(SceneObjectVisibility(1, 6, true)) return 0;
		        break;
		}
		// Reached when no pair kept this wolf, whether or not a pair destroyed it.
		return 2;
	}
}
