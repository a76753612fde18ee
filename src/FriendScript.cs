/*
 * Decides at scene start, from the game level held by the settings object, whether this friend
 * stays in the scene, and if it stays, walks its NavMeshAgent around a loop of waypoints. Start
 * reads the level and passes it to LevelGO, which runs a fixed table of (type, counter) pairs
 * through SceneObjectVisibility; that destroys this object when its own pair is marked hidden for
 * the level. Update then moves the waypoint index i forward whenever the agent is within 5 units
 * of the current point, wrapping to 0 after the last. It also sets the Walk, Stop and RunAway
 * animator flags from two things: whether target is within 15 units, and the agent's velocity.
 * Start and Update index destinations and read target with no null or length checks, so both must
 * be assigned whenever the agent is enabled.
 */
using UnityEngine;

[System.Serializable]
public class FriendScript : MonoBehaviour {
	public int friendNumber;				// Identify the number of friend in the scene.
	public int friendCounter;				// Knows number of objects related to a specific type.
	private Animator anim;
	private NavMeshAgent agent;
	/// <summary>
	/// Index into destinations of the waypoint being walked to; it starts at 0 and Update keeps it
	/// between 0 and destinations.Length - 1.
	/// </summary>
	private int i;
	private Transform currentDest;
	/// <summary>
	/// Transform whose straight-line distance from this friend decides, through InAttackRange,
	/// whether the friend runs or walks.
	/// </summary>
	public Transform target;
	/// <summary>
	/// Waypoints visited in array order and then looped; at least one entry is needed once the
	/// agent is enabled.
	/// </summary>
	public GameObject[] destinations;
	/// <summary>
	/// Agent speed while target is within range; the walking branch of Update sets the speed back
	/// to 1.
	/// </summary>
	public float runSpeed = 3;
	private int levelNum = 0;	// Current level of the game.
	private SettingsGame settingsGO;

	public void Start () {
		anim = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		// GameObject.Find returns null when no object named "__SettingsGame" exists, and
		// GetComponent would then throw, so the scene must contain that object with a SettingsGame
		// component.
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();
		levelNum = settingsGO.GetGameLevel();
		// LevelGO returns 0 only after it has called Destroy on this object, 1 when the friend is
		// marked shown, and 2 when no table entry matched or the level is outside 1 to 10.
		int ident = LevelGO(levelNum);
		if(ident == 0)
		{
			// Returning here skips agent and animator setup for an object that Unity removes at
			// the end of the frame.
			return;
		}
		// Only an enabled agent gets a first destination; the walking pose with Speed 0 set here
		// is overwritten by Update on the next frame.
		if (agent.enabled){
		anim.SetBool ("Walk", true);
		anim.SetBool ("Stop", false);
		anim.SetBool ("RunAway", false);
		anim.SetFloat ("Speed", 0);
		// i is still 0 here, so the friend first heads to destinations[0].
		agent.destination = destinations[i].transform.position;
		}
	}

	/// <summary>
	/// Returns true only when type and counter both match this friend: with visible true it is
	/// shown, with visible false it is destroyed. A mismatch always returns false, so LevelGO's
	/// return on a true result tells shown (1) from destroyed (0).
	/// </summary>
	public bool SceneObjectVisibility(int type, int counter, bool visible)
	{
		// Both this branch and the next need a matching type and counter; the visible branch
		// leaves the object as it is.
		if(type == friendNumber && counter == friendCounter && visible)
		{
			return true;
		}
		if(type == friendNumber && counter == friendCounter && !visible)
		{
			Destroy(gameObject);
			return true;
		}

		// Reached when the pair belongs to some other friend, which lets LevelGO move on to its
		// next check.
		return false;
	}

	public void Update () {
		if (agent.enabled)
		{
			// Range is checked before the waypoint step; the two are independent, so their order
			// does not change the result.
			bool attackRange = InAttackRange();
			float distance = Vector3.Distance(destinations[i].transform.position, transform.position);
			// Waypoint switch, for example with three destinations: at i = 2 the check 2 < 2
			// fails, so i wraps to 0 and the loop starts again.
			if(distance < 5)
			{
				if( i<destinations.Length -1)
				{
				i++;
				agent.destination = destinations[i].transform.position;
				}
				else
				{
					i = 0;
				agent.destination = destinations[i].transform.position;
				}
			}
			// The destination is set again every frame, even when i did not change.
			agent.destination = destinations[i].transform.position;

			// Being in range takes priority over the velocity checks, so a nearby target always
			// gives the running state.
			if(attackRange)
			{
				anim.SetBool ("Walk", false);
				anim.SetBool ("Stop", false);
				anim.SetBool ("RunAway", true);
				agent.speed = runSpeed;
			}
			else
			if(agent.velocity.magnitude > 0.1f)
			{
				// Forcing the speed to 1 here is what ends the running speed once target leaves
				// range and the agent keeps moving.
				agent.speed = 1;
				anim.SetBool ("Walk", true);
				anim.SetBool ("Stop", false);
				anim.SetBool ("RunAway", false);
				// Speed receives the agent's actual velocity, which is above 0.1 in this branch.
				anim.SetFloat ("Speed", agent.velocity.magnitude);
			}
			else
			{
				// Stopped pose for a velocity of 0.1 or less; this branch leaves agent.speed as it
				// was.
				anim.SetBool ("Walk", false);
				anim.SetBool ("Stop", true);
				anim.SetBool ("RunAway", false);
				anim.SetFloat ("Speed", 0);
			}
		}
	}

	/// <summary>
	/// The comparison is strict, so a target exactly 15 units away is not in range.
	/// </summary>
	public bool InAttackRange()
	{
		return Vector3.Distance (target.position, transform.position) < 15;
	}

	/// <summary>
	/// Random.Range with int arguments excludes max, so draws come from min to max - 1 and are
	/// repeated until one differs from except. The loop ends only if that range holds some value
	/// other than except; for example, min 3, max 4, except 3 never ends.
	/// </summary>
	public int RandomRangeExcept(int min, int max, int except)
	{
		int value;
		while (true)
		{
			value = Random.Range(min, max);
			if (value != except)
				break;
		}
		return value;
	}

	/// <summary>
	/// Checks pairs in the order type 1 to 3, counter 1 to 7. Only this friend's own pair makes
	/// SceneObjectVisibility return true, so the first match decides the result. For example, at
	/// level 2 a friend of type 2 with counter 3 fails every type 1 check, fails (2,1) and (2,2),
	/// then matches (2,3,false): it is destroyed and 0 is returned.
	/// </summary>
	public int LevelGO(int level)
	{
		switch(level)
	{
		// Level 1 shows only type 1 counters 1 and 2, and hides every other listed pair.
		case 1:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,2, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,2, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			// A friend whose pair is not in the table, such as type 4 or counter 8, falls through
			// to return 2 and is kept.
			break;
		// Level 2 adds type 2 counters 1 and 2 to the shown pairs.
		case 2:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,2, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// Level 3 adds type 3 counters 1 and 2, so each type shows two friends.
		case 3:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// From level 4 on, the visible friends per type grow as the level rises, e.g. types 1 and
		// 2 show counters 1 to 3 here, and type 1 shows 1 to 4 at level 5.
		case 4:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// Types 2 and 3 show counters 1 to 3 here.
		case 5:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,4, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// All three types show counters 1 to 4.
		case 6:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// Types 1 and 2 show counters 1 to 5, while type 3 stays at 1 to 4.
		case 7:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// Types 1 and 2 show counters 1 to 6, while type 3 still stops at 4.
		case 8:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,5, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// Type 1 shows all seven counters, type 2 shows 1 to 6 and type 3 shows 1 to 5.
		case 9:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,7, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,6, false))
			{
				return 0;
			}
			if(SceneObjectVisibility(3,7, false))
			{
				return 0;
			}
			break;
		// Every listed pair is shown, so no friend with type 1 to 3 and counter 1 to 7 is
		// destroyed at this level.
		case 10:
			if(SceneObjectVisibility(1,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(1,7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(2,7, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,1, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,2, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,3, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,4, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,5, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,6, true))
			{
				return 1;
			}
			if(SceneObjectVisibility(3,7, true))
			{
				return 1;
			}
			break;
		// Levels outside 1 to 10, including 0, run no checks and destroy nothing.
		default:
			break;
		}
		// Start treats 2 the same as 1, so an unmatched friend still sets up walking.
		return 2;
	}
}
