using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds. A clip plays on a child named after it under the transform it is
/// played at, so it can be stopped there. The settings keep "soundON" and "commentaryON" with 0
/// for on: sound off mutes every sound, commentary off keeps commentary from playing.
/// </summary>
public class MySound : MonoBehaviour
{
	private static MySound _instance = null;

	/// <summary>
	/// The one in the scene, or a new one kept across scenes when there is none.
	/// </summary>
	public static MySound SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
			}
			if (_instance == null)
			{
				GameObject soundObject = new GameObject("MySound");
				DontDestroyOnLoad(soundObject);
				_instance = soundObject.AddComponent<MySound>();
			}
			return _instance;
		}
	}

	private List<AudioSource> sources = new List<AudioSource>();
	private bool isPaused = false;

	private static bool IsSoundOn()
	{
		return PlayerPrefs.GetInt("soundON") == 0;
	}

	/// <summary>
	/// A looping clip that is already playing goes on; anything else starts again.
	/// </summary>
	public static void playSound(SOUND_CLIP clip, Transform at, bool loop = false)
	{
		AudioSource source = SharedInstance.GetSource(clip, at);
		if (loop && source.isPlaying)
			return;
		source.Play();
	}

	public static void playSoundOneShot(SOUND_CLIP clip)
	{
		playSound(clip, SharedInstance.transform);
	}

	public static void playCommentary(SOUND_CLIP clip, Transform at, bool loop = false)
	{
		if (PlayerPrefs.GetInt("commentaryON") == 0)
			playSound(clip, at, loop);
	}

	public static void StopSound(SOUND_CLIP clip, Transform at)
	{
		Transform child = at.Find(clip.ToString());
		if (child != null)
			child.GetComponent<AudioSource>().Stop();
	}

	public void PauseSound()
	{
		isPaused = true;
		ApplyMute();
	}

	public void ResumeSound()
	{
		isPaused = false;
		ApplyMute();
	}

	public void setSoundMode(bool on)
	{
		PlayerPrefs.SetInt("soundON", on ? 0 : 1);
		ApplyMute();
	}

	public void setCommentaryMode(bool on)
	{
		PlayerPrefs.SetInt("commentaryON", on ? 0 : 1);
	}

	private AudioSource GetSource(SOUND_CLIP clip, Transform at)
	{
		Transform child = at.Find(clip.ToString());
		if (child == null)
		{
			child = new GameObject(clip.ToString()).transform;
			child.parent = at;
			sources.Add(child.gameObject.AddComponent<AudioSource>());
		}
		AudioSource source = child.GetComponent<AudioSource>();
		source.mute = isPaused || !IsSoundOn();
		return source;
	}

	// Sources whose objects went with their scene are dropped.
	private void ApplyMute()
	{
		sources.RemoveAll(source => !source);
		foreach (AudioSource source in sources)
		{
			source.mute = isPaused || !IsSoundOn();
		}
	}
}
