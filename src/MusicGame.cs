/*
 * Keeps a single background-music player alive across scene loads and switches its clip by track
 * number. Before playing, it checks the stored music setting on the settings object. Start must
 * run before PlayMusic or ToggleMusic, since it fetches the audio source and the settings.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicGame : MonoBehaviour
{
	private AudioSource musicAS;
	
	private SettingsGame settingsGO;
	
	public AudioClip bgMainMusic;
	
	public AudioClip bgGameStartAnim;
	
	public AudioClip bgGamePlay;
	
	public AudioClip bgGameOver;
	
	/// <summary>
	/// Shared by all instances, so the first instance created survives scene changes and any later
	/// copy destroys itself in Awake.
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
	
	public virtual void Start()
	{
		musicAS = gameObject.GetComponent<AudioSource>();
		// Finds the settings object by its scene name; GetMusicOn returns 1 when nothing is
		// stored, so music plays on first launch.
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();
		if (settingsGO.GetMusicOn() != 0)
		{
			musicAS.volume = 0.8f;
			musicAS.clip = bgMainMusic;
			musicAS.Play();
		}
	}
	
	public virtual void ToggleMusic(bool flag)
	{
		// Turning music on restarts the main theme without checking the stored setting. Turning it
		// off goes through PlayMusic(0), which stops playback either way.
		if (flag)
		{
			musicAS.Stop();
			musicAS.volume = 0.8f;
			musicAS.clip = bgMainMusic;
			musicAS.Play();
		}
		else
		{
			PlayMusic(0);
		}
	}
	
	public virtual void PlayMusic(int track)
	{
		if (settingsGO.GetMusicOn() != 0)
		{
			// Track 0 stops, 1 plays the main theme, 2 the start animation, 3 gameplay and 4 game
			// over; other numbers do nothing.
			if (track == 0)
			{
				musicAS.Pause();
				musicAS.Stop();
			}
			else if (track == 1)
			{
				// Restarts only when another clip is loaded, so repeated calls leave the main
				// theme playing where it is.
				if (musicAS.clip != bgMainMusic)
				{
					musicAS.Stop();
					musicAS.volume = 0.8f;
					musicAS.clip = bgMainMusic;
					musicAS.Play();
				}
			}
			else if (track == 2)
			{
				musicAS.Stop();
				musicAS.volume = 0.8f;
				musicAS.clip = bgGameStartAnim;
				musicAS.Play();
			}
			else if (track == 3)
			{
				musicAS.Stop();
				musicAS.volume = 0.8f;
				musicAS.clip = bgGamePlay;
				musicAS.Play();
			}
			else if (track == 4)
			{
				musicAS.Stop();
				musicAS.volume = 0.8f;
				musicAS.clip = bgGameOver;
				musicAS.Play();
			}
		}
		else
		{
			musicAS.Pause();
			musicAS.Stop();
		}
	}
	
	public virtual void Main()
	{
	}
}
