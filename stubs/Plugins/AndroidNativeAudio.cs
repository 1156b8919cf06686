// Stand-in for the Android Native Audio plug-in (ANAMusic for music, AndroidNativeAudio for the sound pool):
// keeps which music and sounds are loaded and playing; no audio is heard.
using System;
using System.Collections.Generic;

public static class ANAMusic
{
	static int lastId;
	/// <summary>Loaded music: id and whether it is playing.</summary>
	public static readonly Dictionary<int, bool> playing = new Dictionary<int, bool>();
	public static readonly HashSet<int> looping = new HashSet<int>();

	public static int load(string audioFile, bool usePersistentDataPath = false, bool loadAsync = true, Action<int> loadedCallback = null, bool usePersistentDataPathAsFallback = false)
	{
		int id = ++lastId;
		playing[id] = false;
		loadedCallback?.Invoke(id);
		return id;
	}

	public static void setLooping(int musicID, bool looping) { if (looping) ANAMusic.looping.Add(musicID); else ANAMusic.looping.Remove(musicID); }
	public static void play(int musicID, Action<int> completionCallback = null) { if (playing.ContainsKey(musicID)) playing[musicID] = true; }
	public static void pause(int musicID) { if (playing.ContainsKey(musicID)) playing[musicID] = false; }
	public static void pauseAll() { foreach (int id in new List<int>(playing.Keys)) playing[id] = false; }
	public static void release(int musicID) { playing.Remove(musicID); looping.Remove(musicID); }
	/// <summary>The plug-in pauses its music when the game is paused and plays it again on resume.</summary>
	public static void OnApplicationPause(bool pauseStatus) { if (pauseStatus) pauseAll(); }
}

public static class AndroidNativeAudio
{
	static int lastFileId, lastStreamId;
	static bool poolMade;
	public static readonly HashSet<int> loaded = new HashSet<int>();
	/// <summary>Streams played and not paused: stream id and the file played.</summary>
	public static readonly Dictionary<int, int> streams = new Dictionary<int, int>();

	public static void makePool(int maxStreams = 16) { poolMade = true; loaded.Clear(); streams.Clear(); }

	public static int load(string audioFile, bool usePersistentDataPath = false, Action<int> callback = null)
	{
		if (!poolMade) throw new Exception("Use makePool() before load()");
		int id = ++lastFileId;
		loaded.Add(id);
		callback?.Invoke(id);
		return id;
	}

	/// <summary>The stream's id, or 0 when the sound is not loaded.</summary>
	public static int play(int fileID, float leftVolume = 1f, float rightVolume = -1f, int priority = 1, int loop = 0, float rate = 1f)
	{
		if (!loaded.Contains(fileID)) return 0;
		streams[++lastStreamId] = fileID;
		return lastStreamId;
	}

	public static void pauseAll() { streams.Clear(); }
	public static void releasePool() { poolMade = false; loaded.Clear(); streams.Clear(); }
}
