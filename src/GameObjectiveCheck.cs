using UnityEngine;

[System.Serializable]
public class GameObjectiveCheck : MonoBehaviour {
[System.NonSerialized]
private static int levelNum;			// Current level of the game.
private int objectiveCompleted = 0;	// Identify how many the objective have been completed.
private bool[] sObj = new bool[3];
private string currentObj;
[System.NonSerialized]
private static int animalNum;			// Animal number selected.
private string selectedAnimal = "";

/// <summary>
/// objective is indexed by level: for levels below 16, Start and CheckObjective both read
/// objective[levelNum], so the total set at the start is the count that ends the level, e.g.
/// level 3 sets total enemies to 4 and completes at 4.
/// </summary>
[System.NonSerialized]
private static int[] objective = new int[] {
0, 2, 3, 4, 5,
5, 6, 7, 7, 8,
8, 9, 9, 10, 10,
10};

/// <summary>
/// Only used for levels 16 to 30, mapped to indices 0 to 14; every other level gets a time of 0.
/// </summary>
[System.NonSerialized]
private static float[] objectiveTime = new float[] {
60.0f, 60.0f, 90.0f, 90.0f, 90.0f,
90.0f, 120.0f, 120.0f, 150.0f, 150.0f,
180.0f, 180.0f, 180.0f, 180.0f, 180.0f};

[System.NonSerialized]
private static int[] objectiveSelected = new int[] {
2, 2, 3, 3, 4,
4, 5, 5, 6, 6,
8, 8, 9, 10, 10};

private SettingsGame settingsGO;	// Gameobject of Settings Game to manage game values.
public Texture[] objTextures;
public GameObject[] goal;			// Goals to achive.
public ScoreManager scoreManager;	// Manage the score of the player adding or substracting depends if achieve the goals.
public GUIStyle style;
	public void Start () {
		// Font size scales with screen width, e.g. 1280 pixels wide gives 40.
		style.fontSize = Screen.width/32;
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();
		scoreManager = (ScoreManager)GameObject.Find("ScoreManager").GetComponent("ScoreManager");
		levelNum = settingsGO.GetGameLevel();
		animalNum = settingsGO.GetSelectedAnimal();
		if(animalNum == 1)
		{
			selectedAnimal = "Rabbit";
			Debug.Log("Sending Message of the selected animal");
		}
		if(animalNum == 3)
		{
			selectedAnimal = "Deer";
			Debug.Log("Sending Message of the selected animal");
		}
		if(animalNum == 2)
		{
			selectedAnimal = "Stag";
			Debug.Log("Sending Message of the selected animal");
		}
		if(animalNum == 4)
		{
			selectedAnimal = "Beer";
			Debug.Log("Sending Message of the selected animal");
		}
		if(animalNum == 5)
		{
			selectedAnimal = "Boar";
			Debug.Log("Sending Message of the selected animal");
		}
		if(animalNum == 6)
		{
			selectedAnimal = "pig";
			Debug.Log("Sending Message of the selected animal");
		}
		// Levels 5, 10 and 15 carry an extra find goal; the length checks let a scene with fewer
		// goal objects skip activation instead of throwing.
		switch(levelNum)
		{
			case 5:
				currentObj = "Find treasure map!";
				if(goal.Length > 0)
					goal[0].gameObject.SetActive (true);
				break;
			case 10:
				currentObj = "Find key!";
				if(goal.Length > 1)
					goal[1].gameObject.SetActive (true);
				break;
			case 15:
				currentObj = "Find treasure!";
				if(goal.Length > 2)
					goal[2].gameObject.SetActive (true);
				break;
		}
		// Levels below 16 read their own entry; levels 16 and above map back to the start of the
		// table, e.g. level 20 reads index 4.
		scoreManager.setTotalEnemies(objective[levelNum >= 16 ? (levelNum >= 15 && levelNum <= 30 ? levelNum - 16 : 0) : levelNum]);
	}

	public void OnGUI()
	{
		// The objective texture is drawn only until ObjectiveAchieved clears currentObj, so the
		// icon disappears once the secondary goal is done.
		if(currentObj != null)
		{
			switch(levelNum)
			{
				case 5:
					GUI.DrawTexture(new Rect(Screen.width - (Screen.width/1.28f), 
						Screen.height /6, (Screen.width / 4)
						, (Screen.height / 12)), objTextures[0]);
					break;
				case 10:
					GUI.DrawTexture(new Rect(Screen.width - (Screen.width/1.28f), 
						Screen.height /6, (Screen.width / 4)
						, (Screen.height / 12)), objTextures[1]);
					break;
				case 15:
					GUI.DrawTexture(new Rect(Screen.width - (Screen.width/1.28f), 
						Screen.height /6, (Screen.width / 4)
						, (Screen.height / 12)), objTextures[2]);
					break;
			}
		}
	}

	/// <summary>
	/// Each level band of 15 reuses the same counts by subtracting 0, 16 or 31 as the offset;
	/// levels above 45 never finish through this method.
	/// </summary>
	public void CheckObjective() {
		if(levelNum < 16)
		{
				if(objectiveCompleted >= objective[levelNum])
				{
					// The level ends only when the count is met and any secondary goal for levels
					// 5, 10 or 15 is also set; status 4 is stored before GameOver loads so that
					// scene can read it.
					if(SecondaryObjectives())
					{
						settingsGO.SetGameLevel(levelNum);
						settingsGO.SetGameStatus(4);
						Application.LoadLevel("GameOver");
					}
				}
			}
			else if(levelNum > 15 && levelNum < 31)
			{
				if(objectiveCompleted >= objective[levelNum - 16])
				{
					if(SecondaryObjectives())
					{
						settingsGO.SetGameLevel(levelNum);
						settingsGO.SetGameStatus(4);
						Application.LoadLevel("GameOver");
					}
				}
			}
			else if(levelNum > 30 && levelNum < 46)
			{
				if(objectiveCompleted >= objective[levelNum - 31])
				{
					if(SecondaryObjectives())
					{
						settingsGO.SetGameLevel(levelNum);
						settingsGO.SetGameStatus(4);
						Application.LoadLevel("GameOver");
					}
				}
		}
	}

	public static float GetObjectiveTime()
	{
		int levelNow = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>().GetGameLevel();
		return levelNow > 15 && levelNow < 31 ? objectiveTime[levelNow - 16] : 0;
	}

	public bool SecondaryObjectives() {
		switch(levelNum)
		{
			case 5:
					return sObj[0];
			case 10:
					return sObj[1];
			case 15:
					return sObj[2];
			default:
				return true;
		}
	}

	public bool ThirdObjectives() {
		return false;
	}
	/// <summary>
	/// Each call counts one completed objective and checks immediately, so duplicate calls from the
	/// same goal count twice.
	/// </summary>
	public void IsNearToObjective()
	{
		objectiveCompleted++;
		CheckObjective();
	}
	public void ObjectiveAchieved(int i)
	{
		// Indices outside sObj are ignored, but the level check still runs.
		if(sObj.Length > i)
		{
			sObj[i] = true;
			currentObj = null;
		}
		CheckObjective();
	}
}
