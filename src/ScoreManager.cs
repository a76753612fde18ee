using UnityEngine;

/// <summary>
/// Keeps the level's total of enemies, which GameObjectiveCheck sets when the level starts.
/// </summary>
[System.Serializable]
public class ScoreManager : MonoBehaviour {
	public int totalEnemies;

	public void setTotalEnemies(int total) {
		totalEnemies = total;
	}
}
