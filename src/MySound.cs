using UnityEngine;
using System.Collections.Generic;

//The game's sounds and commentary: clips from Resources/SOUNDS/<SOUND_CLIP name>, each played on an AudioSource of the object it belongs to
public class MySound : MonoBehaviour
{
	private static MySound _instance = null;

	public bool isSoundON = true;
	public bool isCommentaryON = true;

	//an AudioSource this class added, with the clip it plays
	private class Playing
	{
		public AudioSource source;
		public SOUND_CLIP clip;
		public bool isCommentary;
	}

	private List<Playing> sources = new List<Playing>();
	private AudioSource lastPlayedSource;
	private AudioSource oneShotSource;

	public static MySound SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
				if (_instance == null)
				{
					GameObject obj = new GameObject("MySound");
					_instance = obj.AddComponent<MySound>();
					DontDestroyOnLoad(obj);
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		isSoundON = PlayerPrefs.GetInt("soundON", 1) == 1;
		isCommentaryON = PlayerPrefs.GetInt("commentaryON", 1) == 1;
	}

	public static void playSound(SOUND_CLIP clip, Transform target, bool loop)
	{
		SharedInstance.play(clip, target, loop, false);
	}

	public static void playCommentary(SOUND_CLIP clip, Transform target)
	{
		playCommentary(clip, target, false);
	}

	public static void playCommentary(SOUND_CLIP clip, Transform target, bool loop)
	{
		SharedInstance.play(clip, target, loop, true);
	}

	//plays on the sound object itself, over whatever it is playing
	public static void playSoundOneShot(SOUND_CLIP clip)
	{
		MySound sound = SharedInstance;
		if (!sound.isSoundON)
		{
			return;
		}
		if (sound.oneShotSource == null)
		{
			sound.oneShotSource = sound.gameObject.AddComponent<AudioSource>();
		}
		sound.oneShotSource.PlayOneShot(loadClip(clip));
	}

	public static void StopSound(SOUND_CLIP clip, Transform target)
	{
		AudioSource source = SharedInstance.findSource(clip, target);
		if (source != null)
		{
			source.Stop();
		}
	}

	//volume of the sound started last
	public static void setVolume(float volume)
	{
		if (SharedInstance.lastPlayedSource != null)
		{
			SharedInstance.lastPlayedSource.volume = volume;
		}
	}

	public void PauseSound()
	{
		removeDestroyedSources();
		foreach (Playing playing in sources)
		{
			playing.source.Pause();
		}
	}

	public void ResumeSound()
	{
		removeDestroyedSources();
		foreach (Playing playing in sources)
		{
			playing.source.UnPause();
		}
	}

	public void setSoundMode(bool isON)
	{
		isSoundON = isON;
		setMute(false, !isON);
	}

	public void setCommentaryMode(bool isON)
	{
		isCommentaryON = isON;
		setMute(true, !isON);
	}

	private void setMute(bool isCommentary, bool mute)
	{
		removeDestroyedSources();
		foreach (Playing playing in sources)
		{
			if (playing.isCommentary == isCommentary)
			{
				playing.source.mute = mute;
			}
		}
	}

	private void play(SOUND_CLIP clip, Transform target, bool loop, bool isCommentary)
	{
		AudioSource source = findSource(clip, target);
		if (source == null)
		{
			source = target.gameObject.AddComponent<AudioSource>();
			source.clip = loadClip(clip);
			sources.Add(new Playing { source = source, clip = clip, isCommentary = isCommentary });
		}
		lastPlayedSource = source;
		source.mute = isCommentary ? !isCommentaryON : !isSoundON;
		//a looping sound already going goes on (the menus ask for their music every frame)
		if (loop && source.loop && source.isPlaying)
		{
			return;
		}
		source.loop = loop;
		source.Play();
	}

	private AudioSource findSource(SOUND_CLIP clip, Transform target)
	{
		removeDestroyedSources();
		foreach (Playing playing in sources)
		{
			if (playing.clip == clip && playing.source.gameObject == target.gameObject)
			{
				return playing.source;
			}
		}
		return null;
	}

	//sources on the objects of a level that was left are gone
	private void removeDestroyedSources()
	{
		sources.RemoveAll(playing => playing.source == null);
	}

	private static AudioClip loadClip(SOUND_CLIP clip)
	{
		return Resources.Load("SOUNDS/" + clip.ToString()) as AudioClip;
	}
}
