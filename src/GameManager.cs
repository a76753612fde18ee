using UnityEngine;

/// <summary>
/// Sits on the object "Game_Manager". Bullet sends LionSpawn on the first shot, which brings the
/// level's lions, the wolves that wait inactive in the scene, into play.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public GameObject[] lions;
	
	void LionSpawn() {
		foreach(GameObject lion in lions) {
			lion.SetActive(true);
		}
	}
}
