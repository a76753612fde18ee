using UnityEngine;

/// <summary>
/// The Killed object: counts the animals killed and reports each kill to the level's
/// GameObjectiveCheck, which ends the level once the level's number is reached.
/// </summary>
public class deer_Death : MonoBehaviour {
	
	public int kills;
	public GameObjectiveCheck objectiveCheck;
	
	public void updateKils() {
		kills++;
		objectiveCheck.IsNearToObjective();
	}
}
