/*
 * Moves one animal along a fixed list of waypoints on a navigation mesh, picks its walk, run or
 * idle animation from its speed, and handles its single death. Start reads the game level from the
 * object named "__SettingsGame", sends the agent to the first waypoint, and runs the per-level
 * table in LevelGO, which can destroy this animal at once. Update runs only while isAlive is true,
 * and each frame it takes exactly one branch of its else-if chain. A waypoint is advanced only
 * after the agent has nearly stopped, through a two-frame handshake on isDistCondition and D_Path.
 * ReceiveTrigger is the entry point for trigger reports: it either kills the animal through
 * DeerDeath or raises and lowers its speed, with isBeastFollowing as a latch between the two speed
 * changes.
 */
using UnityEngine;
using System.Collections;

public class DeerMovement : MonoBehaviour 
{
	
	
	
	
	/// <summary>
	/// Waypoints are visited in array order by DeerPath, indexed by dbPathValue; an empty array
	/// leaves the agent with no destination set by this class.
	/// </summary>
	public Transform[] target;
	private NavMeshAgent agent;
	private Animator anim;
	private float dist;
	/// <summary>
	/// Index of the waypoint DeerPath will use next, kept in the range 0 to target.Length. Start
	/// resets it to 0, so any value set in the Inspector is overwritten.
	/// </summary>
	public int dbPathValue;
	/// <summary>
	/// Set true by every DeerPath call and cleared by Update when the agent has stopped within 15
	/// units. Between those two points, the next under-10 frame calls DeerPath exactly once.
	/// </summary>
	private bool D_Path;
	/// <summary>
	/// Starts true and is consumed by the first frame in which the agent is not moving, so that
	/// frame does no waypoint work.
	/// </summary>
	private bool isCondition=true;
	/// <summary>
	/// Armed when the stopped agent is under 15 units from its destination and disarmed once the
	/// under-10 branch has run, so the two branches alternate instead of firing every frame.
	/// </summary>
	private bool isDistCondition;
	private int Health_Value;
	private GUIStyle smallFont;
	private GUIStyle LargeFont;
	private bool isCollide;
	private bool iswait=true;
	private int gameStatusCheck;
	/// <summary>
	/// Its updateKils is called once per death, from DeerDeath.
	/// </summary>
	public deer_Death deerDeath;
	private SettingsGame settingsGO;
	private int levelNum;
	/// <summary>
	/// enemyNumber and enemyCounter are matched by SceneObjectVisibility. Every LevelGO call passes
	/// type 1, so only an animal with enemyNumber 1 is affected by the level table. enemyCounter
	/// chooses which row applies to it.
	/// </summary>
	public int enemyNumber;
	public int enemyCounter;
	public AudioClip deathVoicePig;
	public AudioClip deathVoiceBear;
	public AudioClip deathVoiceStag;
	public AudioClip deathVoiceDeer;
	public AudioClip deathVoiceBoar;
	/// <summary>
	/// DeerHide destroys the object after half of this value, so the default 2.0 gives 1 second.
	/// </summary>
	public float destroyAfter = 2.0f;
	public bool isdead;
	/// <summary>
	/// Gates both Update and ReceiveTrigger. It is cleared only by DeerDeath, together with
	/// is_dead, so a live animal always has is_dead false.
	/// </summary>
	private bool isAlive=true;
	private Bullet bullet;
	private int currentAnimal;
	private bool is_dead;

	/// <summary>
	/// Latch for the speed boost in ReceiveTrigger: it is set when the speed is raised to 3–4 and
	/// cleared when the speed is dropped back to 1.2. This keeps repeated reports from re-rolling
	/// or re-dropping the speed.
	/// </summary>
	private bool isBeastFollowing;
	/// <summary>
	/// Rabbits are animated through the legacy Animation clips by name, while other animals drive
	/// the Animator parameters "Speed" and "ShouldDeath".
	/// </summary>
	public bool isRabbit; // if object is rabbit than take this true.
	// Use this for initialization
	void  Start()
	{
		// GameObject.Find returns null when no object has that name, so a scene without
		// "__SettingsGame" makes this line throw a NullReferenceException.
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();
		currentAnimal=settingsGO.GetSelectedAnimal();
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();				
		bullet = GetComponent<Bullet>();
		smallFont = new GUIStyle();
		LargeFont = new GUIStyle();
		LargeFont.fontSize = 42;
		smallFont.fontSize = 32;
		
		// Path state is reset before the first DeerPath call. With at least one waypoint, that
		// call targets target[0], leaves dbPathValue at 1 and sets D_Path true.
		dbPathValue = 0;
		Health_Value= 3;
		D_Path = false;
		isDistCondition = false;
		DeerPath();
		
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();
		levelNum=settingsGO.GetGameLevel();
		// LevelGO may call Destroy on this object. Unity defers destruction to the end of the
		// frame, so the lines below still run. The return value is not used.
		LevelGO(levelNum);
		
		animation.Play("_walk");
	}
	
	// Update is called once per frame
	void  Update ()
	{	
		if(isAlive)
		{
			// agent.destination is the point from the most recent SetDestination, which is
			// normally the waypoint DeerPath chose.
			dist = Vector3.Distance(transform.position, agent.destination);
			// Bullet.run is read as a static flag. While it is true, a rabbit restarts its run
			// clip and draws a new random speed between 2.5 and 4.0 on every frame, and it logs
			// two lines each frame.
			if(Bullet.run && isRabbit)
			{	
			Debug.Log("Fire recieved on run animation");
			print("GameObject: " + gameObject.name);
			
			animation.Play("_run");
			agent.speed = Random.Range(2.5f, 4.0f);
			}
			else if(agent.velocity.magnitude > 0.01f)
			{
				// For rabbits the clip is chosen from agent.speed, the configured top speed, not
				// from the actual velocity. Below 0.05 the idle clip plays and above 0.2 the run
				// clip plays. A speed such as 0.1 matches neither test, so the current clip keeps
				// playing.
				if(isRabbit)
				{
					if(agent.speed < 0.05)
						animation.Play("_idle1");
					else if(agent.speed > 0.05 &&  agent.speed > 0.2)
						animation.Play("_run");
				}
				else
					anim.SetFloat("Speed", agent.velocity.magnitude);
				
			}
			else if (isCondition)
			{
				// The first stationary frame does nothing else. Waypoint checks begin on the
				// following frame.
				isCondition = false;
	
			}
			else if (dist < 10 && isDistCondition)
			{
				// The branches below are reached only while the agent is nearly stopped, because
				// any motion takes the velocity branch first. For example, the agent stops 8 units
				// from its waypoint. On one frame dist is under 15, so the flag is armed and
				// D_Path cleared. On the next frame dist is under 10, so DeerPath picks the next
				// waypoint and the flag is disarmed.
				if (!D_Path)
				{
					DeerPath();
				}
				isDistCondition = false;	
			
			}
			else if (dist < 15 && !isDistCondition)	
			{
				// Clearing D_Path here is what permits the DeerPath call on a later under-10
				// frame.
				isDistCondition = true;	
				D_Path = false;	
			}
		}
	}
	
	/// <summary>
	/// Waits 2 seconds and then loads the scene named "GameOver". It is started only through
	/// DelayTrigerStay.
	/// </summary>
	IEnumerator LoadGameOverAfterDelay()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GameOver");
	}
	/// <summary>
	/// Clears isCollide 1 second after DelayTrigerStay2 starts it.
	/// </summary>
	IEnumerator ClearCollideAfterDelay()
	{
		yield return new WaitForSeconds(1);
		isCollide = false;
	}
	/// <summary>
	/// isEnter selects the reaction. A report with isEnter 0 and no wall flag, on either the
	/// argument or the TriggerDetect of goT and goOf, kills the animal. A report with isEnter 0 and
	/// some wall flag starts the speed boost. Reports with isEnter 1, or isEnter 2 without walls,
	/// change nothing. Any other report can end the boost. Dead animals fall through every branch.
	/// goT and goOf must be non-null, because the log line reads their names.
	/// </summary>
	public void  ReceiveTrigger(bool isDeer, bool isWall, int isEnter, GameObject goT, GameObject goOf)
	{
		print("ReceiveTrigger-Deer: " + isDeer + "   Wall: " + isWall + "   Enter: " + isEnter + "   TriggeringObj: " + goT.name + "   Of: " + goOf.name + "   IsBeastFollowing: " + isBeastFollowing);
		
		if(isEnter == 0 && !isWall && !goT.GetComponent<TriggerDetect>().isWall && !goOf.GetComponent<TriggerDetect>().isWall && isAlive)
		{
			agent.speed = agent.speed + .35f;

			DeerDeath();
		}

		else if(isEnter == 1 && !isWall && !goT.GetComponent<TriggerDetect>().isWall && !goOf.GetComponent<TriggerDetect>().isWall && isAlive )
		{
		}

		else if(isEnter == 0 && isAlive)
		{
			// Example: speed 1.2 and not latched, so the speed becomes something like 3.4 and the
			// latch is set. Later reports in this branch leave it alone because the latch is
			// already set.
			if (agent.speed < 2.0f && !isBeastFollowing)
			{
				isBeastFollowing = true;
				agent.speed = Random.Range(3.0f, 4.0f);

			}
		}
		else if(isEnter == 2 && !isWall && !goT.GetComponent<TriggerDetect>().isWall && !goOf.GetComponent<TriggerDetect>().isWall && isAlive  )
		{
		}

		else if(isEnter == 1 )
		{
		}


		else if(agent.speed > 2.0f && isBeastFollowing && isAlive )
		{
			// This is reached for reports such as isEnter 2 with a wall flag. A boosted speed
			// above 2 returns to 1.2, so the next isEnter 0 wall report can boost again.
			isBeastFollowing = false;
			agent.speed = 1.2f;
		}
		
	}
	/// <summary>
	/// Sends the agent to target[dbPathValue] and advances the index. When the index has reached
	/// the end, it only wraps to 0 without setting a destination, so n waypoints take n + 1 calls
	/// per lap. With 3 waypoints the calls go to 0, 1, 2, then a wrap, then 0 again.
	/// </summary>
	void DeerPath()
	{
		
		// An empty target array only resets the index, and no destination is ever set here.
		if (dbPathValue < target.Length)
		{
			agent.SetDestination(target[dbPathValue].position);
			dbPathValue++;
		}
		else
		{
			dbPathValue = 0;
		}
		// D_Path is set even on the wrap call, so Update's handshake treats the wrap as a
		// completed step.
		D_Path = true;
		
	}
	
	/// <summary>
	/// Returns true only when type and counter equal this animal's enemyNumber and enemyCounter and
	/// visible is true. When they match with visible false, it destroys this object and returns
	/// false. Any mismatch returns false with no effect, so within one LevelGO call at most one
	/// check matches.
	/// </summary>
	bool SceneObjectVisibility(int type, int counter, bool visible)
	{
		
		if(type == enemyNumber && counter==enemyCounter && visible)
		{
			return true;
		}
		else if(type == enemyNumber && counter==enemyCounter && !visible)
		{
			Destroy (this.gameObject);
			return false;
		}
		return false;
	}
	
	void OnGUI ()
	{		
	}
	
	public void DeerDeath()
	{
		// is_dead makes any repeated call a no-op, so updateKils runs once per animal even if
		// several triggers arrive.
		if(!is_dead)
		{
			is_dead= true;
			// Both branches make the same state changes. They differ only in how death is shown: a
			// one-shot sound and the "_death" clip for rabbits, or the Animator bool "ShouldDeath"
			// for other animals.
			if(isRabbit)
			{
				isCollide = true;
				Health_Value= 0;
				audio.PlayOneShot(deathVoicePig);
				animation.Play("_death");
				// With speed at 0 and isAlive false, Update and ReceiveTrigger stop changing this
				// animal before it is destroyed.
				agent.speed= 0;
				isAlive = false;
				deerDeath.updateKils();  // update the Killed object for incremented by one
				DeerHide();
			}
			else
			{
				isCollide = true;
				Health_Value= 0;				
				anim.SetBool("ShouldDeath",true);
				agent.speed= 0;
				isAlive = false;
				deerDeath.updateKils();  // update the Killed object for incremented by one
				DeerHide();
			}
		}
	}
	
	
	
	void DelayTrigerStay()
	{
		StartCoroutine(LoadGameOverAfterDelay());
	}
	
	void DelayTrigerStay2()
	{
		StartCoroutine(ClearCollideAfterDelay());
	}
	
	/// <summary>
	/// The call chain calling_GameOver, then DelayTrigerStay, then LoadGameOverAfterDelay means the
	/// scene change happens 2 seconds after this call, as long as the object still exists.
	/// </summary>
	void calling_GameOver()
	{
		DelayTrigerStay();
	}
	
	void ChangeGameStatus(int num)
	{
		// Stores the status and forwards it by message to the settings object. SendMessage with
		// the default options logs an error if no component there has a SetGameStatus method.
		print ("PauseController-ChangeGameStatus: " + num);
		gameStatusCheck = num;
		GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", gameStatusCheck);
	}	
	void DeerHide()
	{
		// The delay before removal is destroyAfter / 2 seconds. Because is_dead already blocks a
		// second DeerDeath, this is scheduled once.
		DestroyObject(gameObject, destroyAfter/2);
		isdead = false;
	}
	
	/// <summary>
	/// For level L from 1 to 13, counters 1 through L + 1 are kept and counters L + 2 through 15
	/// are destroyed. Levels 14, 15 and any other value keep all 15 counters, and counters outside
	/// 1–15 never match. A kept match returns 1. A destroy match returns false from
	/// SceneObjectVisibility, so its if body is skipped and the method ends at return 2.
	/// </summary>
	int LevelGO(int level)
	{
		
		switch( level )
		{
			
		// Example for level 1: an animal with enemyCounter 2 matches the second check and returns
		// 1. One with enemyCounter 5 passes the first four checks, is destroyed by the check for
		// 5, and falls through to return 2.
		case 1:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			// From here to the end of this case, every check passes false, so a match schedules
			// destruction of this animal.
			if(SceneObjectVisibility(1, 3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 8, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 2:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 8, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 3:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 8, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 4:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 8, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
			
		case 5:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 8, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 6:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 7:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 8:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
		case 9:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
			
		case 10:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
			
		case 11:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 13, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
			
		case 12:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 13, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 14, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
			
		case 13:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 13, true))
			{
				return 1;
			}
			// In level 13, counter 14 is checked with visible true, so it is kept, and only
			// counter 15 is destroyed.
			if(SceneObjectVisibility(1, 14, true))
			{
				return 0;
			}
			if(SceneObjectVisibility(1, 15, false))
			{
				return 0;
			}
			break;
			
		// From level 14 onward every check passes true, so no animal is destroyed by the level
		// table.
		case 14:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 13, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 14, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 15, true))
			{
				return 1;
			}
			break;
		case 15:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 13, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 14, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 15, true))
			{
				return 1;
			}
			break;
		// Levels outside 1–15 use the same all-visible table as level 15.
		default:
			if(SceneObjectVisibility(1, 1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 8, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 9, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 10, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 11, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 12, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 13, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 14, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1, 15, true))
			{
				return 1;
			}
			break;
		}
		// Reached when no check returned, which includes every destroyed animal and every animal
		// whose enemyNumber is not 1.
		return 2;
		
	}
	
	
}
