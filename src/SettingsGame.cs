/*
 * Stores player options and progress in PlayerPrefs behind integer getters and setters, so values
 * persist between sessions and no fields hold them. Level and unlocked-level keys end with the
 * selected animal number, which gives each animal its own progress. SetSelectedAnimal therefore
 * changes which entries the level methods read and write. Like the audio players, only the first
 * instance persists across scenes.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsGame : MonoBehaviour
{
	/// <summary>
	/// Shared flag letting the first instance survive scene loads while later copies destroy
	/// themselves.
	/// </summary>
	[NonSerialized]
	public static bool objCreated;
	
	public virtual void Awake()
	{
		if (!objCreated)
		{
			DontDestroyOnLoad(gameObject);
			objCreated = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public virtual void SetMusicOn(int num)
	{
		PlayerPrefs.SetInt("MusicOn", num);
	}
	
	public virtual int GetMusicOn()
	{
		// Defaults to 1 when the key is absent; callers treat any nonzero value as on.
		return PlayerPrefs.GetInt("MusicOn", 1);
	}
	
	public virtual void SetSoundOn(int num)
	{
		PlayerPrefs.SetInt("SoundOn", num);
	}
	
	public virtual int GetSoundOn()
	{
		return PlayerPrefs.GetInt("SoundOn", 1);
	}
	
	public virtual void SetGameLevel(int level)
	{
		// With animal 3 selected the key is "GameLevel3". When no animal is stored, 1 is used
		// here, while GetSelectedAnimal reports 0.
		int AnimalInUse = PlayerPrefs.GetInt("SelectedAnimal", 1);
		PlayerPrefs.SetInt("GameLevel" + AnimalInUse, level);
	}
	
	public virtual int GetGameLevel()
	{
		int AnimalInUse = PlayerPrefs.GetInt("SelectedAnimal", 1);
		return PlayerPrefs.GetInt("GameLevel" + AnimalInUse, 0);
	}
	
	public virtual void SetGameStatus(int status)
	{
		PlayerPrefs.SetInt("GameStatus", status);
	}
	
	public virtual int GetGameStatus()
	{
		// Returns 0 until a status has been stored.
		return PlayerPrefs.GetInt("GameStatus", 0);
	}
	
	public virtual void SetSelectedAnimal(int Animal)
	{
		PlayerPrefs.SetInt("SelectedAnimal", Animal);
		UnityEngine.Debug.Log("setting Animal in Settings Game");
	}
	
	public virtual int GetSelectedAnimal()
	{
		return PlayerPrefs.GetInt("SelectedAnimal", 0);
	}
	
	public virtual void SetGameLevelUnlocked(int level)
	{
		int AnimalInUse = PlayerPrefs.GetInt("SelectedAnimal", 1);
		PlayerPrefs.SetInt("GameLevelUnlocked" + AnimalInUse, level);
	}
	
	public virtual int GetGameLevelUnlocked()
	{
		int AnimalInUse = PlayerPrefs.GetInt("SelectedAnimal", 1);
		// With no stored value, the selected animal reports level 1 as unlocked.
		return PlayerPrefs.GetInt("GameLevelUnlocked" + AnimalInUse, 1);
	}
	
	public virtual void Main()
	{
	}
}
