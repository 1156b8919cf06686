/*
 * Plays the game's background music and sound effects, using a native Android audio plugin on
 * Android and Unity AudioSource components on other platforms. Start loads the music and one pool
 * id or clip per SoundName value. Once the music has loaded, OnMusicLoaded starts it if the music
 * setting is on. PlaySound and PlayMusic read the shared Settings singleton, and on Android
 * PlaySound rebuilds the pool and retries on the next frame when the plugin fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sounds : Singleton<Sounds>
{
	/// <summary>
	/// Pool ids from AndroidNativeAudio.load, keyed by sound; a missing key makes PlaySound load
	/// that sound on demand.
	/// </summary>
	private Dictionary<SoundName, int> androidSoundIds = new Dictionary<SoundName, int>();

	private Dictionary<SoundName, AudioClip> soundClips = new Dictionary<SoundName, AudioClip>();

	private int musicId;

	private AudioSource musicSource;

	private AudioSource soundSource;

	private AudioClip musicClip;

	private const string SoundsFolder = "Sounds/";

	private const string MusicFileName = "Music.mp3";

	private string soundsPath;

	private const string PoolNotReadyMessage = "Use makePool() before load()";

	private const float SoundVolume = 0.25f;

	/// <summary>
	/// Static, so the playing state is shared by every instance.
	/// </summary>
	private static bool isMusicPlaying;

	/// <summary>
	/// Set by the first PlayMusic call; ReleaseMusicAndSounds releases the music id only when it is
	/// true.
	/// </summary>
	private bool musicWasStarted;

	private void Start()
	{
		DontDestroyOnLoad(base.gameObject);
		if (Application.platform == RuntimePlatform.Android)
		{
			musicId = ANAMusic.load(SoundsFolder + MusicFileName, false, true, OnMusicLoaded, false);
			AndroidNativeAudio.makePool(Enum.GetValues(typeof(SoundName)).Length);
			foreach (SoundName soundName in Enum.GetValues(typeof(SoundName)))
			{
				if (!androidSoundIds.ContainsKey(soundName))
				{
					androidSoundIds.Add(soundName, AndroidNativeAudio.load(SoundsFolder + soundName.ToString() + ".mp3", false, null));
				}
			}
		}
		else
		{
			soundsPath = "file://" + Application.streamingAssetsPath.Replace("//", "/") + "//Sounds//";
			musicSource = base.gameObject.AddComponent<AudioSource>();
			soundSource = base.gameObject.AddComponent<AudioSource>();
			soundSource.volume = SoundVolume;
			StartCoroutine(LoadMusic());
			foreach (SoundName soundName in Enum.GetValues(typeof(SoundName)))
			{
				// Each sound loads in its own coroutine, so clips arrive in any order, and
				// PlaySound skips a sound whose clip is not yet in soundClips.
				StartCoroutine(LoadSound(soundName));
			}
		}
	}

	private IEnumerator LoadSound(SoundName soundName)
	{
		WWW www = new WWW(soundsPath + soundName.ToString() + ".mp3");
		yield return www;
		soundClips.Add(soundName, www.GetAudioClip(false, false, AudioType.MPEG));
	}

	public void RemoveSoundsOfButtons()
	{
		// Removing these ids makes the next PlaySound of either sound load it again.
		androidSoundIds.Remove(SoundName.ButtonPressed);
		androidSoundIds.Remove(SoundName.PanelClosed);
	}

	private IEnumerator LoadMusic()
	{
		WWW www = new WWW(soundsPath + MusicFileName);
		yield return www;
		musicClip = www.GetAudioClip(false, false, AudioType.MPEG);
		// Reuses the Android load callback; the id argument is not read.
		OnMusicLoaded(0);
	}

	private void OnMusicLoaded(int musicIdLoaded)
	{
		try
		{
			if (Singleton<Settings>.Instance.data.isMusicOn)
			{
				PlayMusic();
			}
		}
		catch
		{
			// If reading the settings throws, this tries again after one second through the
			// coroutine overload.
			StartCoroutine(OnMusicLoaded(1f));
		}
	}

	public void OnApplicationQuit()
	{
		if (Application.platform == RuntimePlatform.Android && !LeavingGame.gameWasClosed)
		{
			ReleaseMusicAndSounds();
		}
	}

	private void ReleaseMusicAndSounds()
	{
		if (musicWasStarted)
		{
			ANAMusic.release(musicId);
		}
		AndroidNativeAudio.releasePool();
		androidSoundIds.Clear();
	}

	public void ReleasePool()
	{
		AndroidNativeAudio.releasePool();
	}

	public void StopSounds()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidNativeAudio.pauseAll();
		}
		else
		{
			soundSource.Stop();
		}
	}

	public void PlayMusic()
	{
		if (!isMusicPlaying)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				ANAMusic.setLooping(musicId, true);
				ANAMusic.play(musicId, null);
			}
			else if (!musicSource.isPlaying)
			{
				musicSource.clip = musicClip;
				musicSource.loop = true;
				musicSource.Play();
			}
			else
			{
				musicSource.UnPause();
			}
			isMusicPlaying = true;
			musicWasStarted = true;
		}
	}

	public void StopMusic()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			ANAMusic.pauseAll();
		}
		else
		{
			musicSource.Pause();
		}
		isMusicPlaying = false;
	}

	public void PlaySound(SoundName soundName)
	{
		if (Singleton<Settings>.Instance.data.isSoundOn)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				if (!androidSoundIds.ContainsKey(soundName))
				{
					try
					{
						androidSoundIds.Add(soundName, AndroidNativeAudio.load(SoundsFolder + soundName.ToString() + ".mp3", false, null));
					}
					catch (Exception ex)
					{
						// Only the pool-not-ready error rebuilds the pool here; any other load
						// failure leaves the key missing, so the play below lands in its catch.
						if (ex.Message.Contains(PoolNotReadyMessage))
						{
							OnPoolProblem(soundName);
						}
					}
				}
				try
				{
					int num = AndroidNativeAudio.play(androidSoundIds[soundName], SoundVolume, SoundVolume, 1, 0, 1f);
					// A result of 0 makes the same call repeat on the next frame.
					if (num == 0)
					{
						StartCoroutine(PlaySoundInNextFrame(soundName));
					}
				}
				catch
				{
					// Any play failure rebuilds the pool and retries on the next frame.
					OnPoolProblem(soundName);
					StartCoroutine(PlaySoundInNextFrame(soundName));
				}
			}
			else if (soundClips.ContainsKey(soundName))
			{
				soundSource.PlayOneShot(soundClips[soundName]);
			}
		}
	}

	private void OnPoolProblem(SoundName soundName)
	{
		// Creates a new pool and forgets every old id, then reloads only this sound; the other
		// sounds reload lazily in PlaySound.
		AndroidNativeAudio.makePool(Enum.GetValues(typeof(SoundName)).Length);
		androidSoundIds.Clear();
		androidSoundIds.Add(soundName, AndroidNativeAudio.load(SoundsFolder + soundName.ToString() + ".mp3", false, null));
	}

	private IEnumerator PlaySoundInNextFrame(SoundName soundName)
	{
		yield return null;
		PlaySound(soundName);
	}

	private IEnumerator OnMusicLoaded(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		if (Singleton<Settings>.Instance.data.isMusicOn)
		{
			PlayMusic();
		}
	}

	public IEnumerator DisableSoundsForATime(float seconds)
	{
		// After the wait, this restores the value captured here and overwrites any change made in
		// between; callers must run it with StartCoroutine.
		bool wasSoundOn = Singleton<Settings>.Instance.data.isSoundOn;
		Singleton<Settings>.Instance.data.isSoundOn = false;
		yield return new WaitForSeconds(seconds);
		Singleton<Settings>.Instance.data.isSoundOn = wasSoundOn;
	}
}
