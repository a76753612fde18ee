/*
 * Plays one-shot effects and voice lines on a persistent audio source, first checking the stored
 * sound setting on the settings object. The typing, result and voice methods also skip playback
 * while the source reports it is playing, so those lines don't overlap. Button, reload and fire
 * effects play regardless and may layer. Start must run before any play method, since it fetches
 * the source and the settings.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundsGame : MonoBehaviour
{
	private AudioSource soundAS;
	
	private SettingsGame settingsGO;
	
	public AudioClip btnClick;
	
	public AudioClip Reload;
	
	public AudioClip Fire;
	
	public AudioClip typing;
	
	public AudioClip win;
	
	public AudioClip lost;
	
	public AudioClip[] hitV;
	
	public AudioClip[] throwV;
	
	public AudioClip[] successHit;
	
	public AudioClip letsFight;
	
	public AudioClip[] bossComing;
	
	/// <summary>
	/// The first instance persists across scenes and later duplicates destroy themselves.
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
		soundAS = gameObject.GetComponent<AudioSource>();
		settingsGO = GameObject.Find("__SettingsGame").GetComponent<SettingsGame>();
		// Effects play at full volume, unlike the music player's 0.8.
		soundAS.volume = 1f;
	}
	
	public virtual void PlayButtonClickSound()
	{
		if (settingsGO.GetSoundOn() != 0)
		{
			soundAS.PlayOneShot(btnClick);
		}
	}
	
	public virtual void PlayReloadSound()
	{
		if (settingsGO.GetSoundOn() != 0)
		{
			soundAS.PlayOneShot(Reload);
		}
	}
	
	public virtual void PlayFireSound()
	{
		if (settingsGO.GetSoundOn() != 0)
		{
			soundAS.PlayOneShot(Fire);
		}
	}
	
	public virtual void PlayTypingSound()
	{
		// Skips the typing sound while anything is still playing, so rapid calls don't stack
		// copies.
		if (settingsGO.GetSoundOn() != 0 && !soundAS.isPlaying)
		{
			soundAS.PlayOneShot(typing);
		}
	}
	
	public virtual void ResultSound(int result)
	{
		if (settingsGO.GetSoundOn() != 0 && !soundAS.isPlaying)
		{
			// Result 0 plays the loss clip and 1 the win clip; other values play nothing.
			if (result == 0)
			{
				soundAS.PlayOneShot(lost);
			}
			else if (result == 1)
			{
				soundAS.PlayOneShot(win);
			}
		}
	}
	
	public virtual void ThrowMsg()
	{
		if (settingsGO.GetSoundOn() != 0 && !soundAS.isPlaying)
		{
			// Integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
			// 1; the array needs at least one clip.
			soundAS.PlayOneShot(throwV[UnityEngine.Random.Range(0, throwV.Length)]);
		}
	}
	
	public virtual void HitMsg()
	{
		if (settingsGO.GetSoundOn() != 0 && !soundAS.isPlaying)
		{
			soundAS.PlayOneShot(hitV[UnityEngine.Random.Range(0, hitV.Length)]);
		}
	}
	
	public virtual void SuccessHitMsg()
	{
		if (settingsGO.GetSoundOn() != 0 && !soundAS.isPlaying)
		{
			soundAS.PlayOneShot(successHit[UnityEngine.Random.Range(0, successHit.Length)]);
		}
	}
	
	public virtual void VoiceMsg(int voice)
	{
		if (settingsGO.GetSoundOn() != 0 && !soundAS.isPlaying)
		{
			// Voice 1 picks a random boss-coming clip and 2 plays the fight call; other values
			// play nothing.
			if (voice == 1)
			{
				soundAS.PlayOneShot(bossComing[UnityEngine.Random.Range(0, bossComing.Length)]);
			}
			else if (voice == 2)
			{
				soundAS.PlayOneShot(letsFight);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
