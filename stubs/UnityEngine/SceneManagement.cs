// Stand-in for UnityEngine.SceneManagement: LoadScene hands the scene's name to the host's scene builder
// at the end of the frame, after the objects of the old scene (all but DontDestroyOnLoad ones) are gone.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool IsValid() { return name != null; }
	}

	public static class SceneManager
	{
		/// <summary>The host's scene builder: fills the new scene with its objects.</summary>
		public static Action<string> sceneBuilder;
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		static Scene active;
		static string pending;

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(string sceneName) { pending = sceneName; }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { pending = sceneName; }
		public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex.ToString(); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { pending = sceneName; return new AsyncOperation(); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(sceneName); }

		/// <summary>Loads a scene at once (the host's first scene).</summary>
		public static void Load(string sceneName)
		{
			foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) go.DestroyNow();
			active = new Scene { name = sceneName, buildIndex = active.buildIndex + 1 };
			Time.LevelLoaded();
			sceneBuilder?.Invoke(sceneName);
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}

		internal static void EndOfFrame()
		{
			Input.EndFrame();
			if (pending == null) return;
			string name = pending;
			pending = null;
			Load(name);
		}

		internal static void Reset() { pending = null; active = new Scene(); sceneLoaded = null; }
	}
}
