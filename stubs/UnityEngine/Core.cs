// Stand-in for Unity's Time, PlayerPrefs (kept in a file), Application, Debug, Screen, Input and the
// script attributes: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// This counts the frame times passed to Advance, not the wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		/// <summary>
		/// fixedTime and smoothDeltaTime simply mirror time and deltaTime; there are no fixed steps
		/// and no smoothing.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		static float levelLoadTime;

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			frameCount++;
		}
		internal static void LevelLoaded() { levelLoadTime = time; }
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0f; frameCount = 0; timeScale = 1f; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					values = new Dictionary<string, string>();
					loadedFrom = FilePath;
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}

		static string Get(string key) { return Values.TryGetValue(key, out string v) ? v : null; }
		/// <summary>
		/// Every change is written to the file at once, unlike Unity, which writes on Save or on
		/// quit.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }

		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		/// <summary>
		/// Values are stored as text, so a key set with SetString("5") reads as 5 here, unlike
		/// Unity, where GetInt on a string key returns the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue) { return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public enum SystemLanguage { English = 10, Polish = 30, German = 15, French = 14, Spanish = 34, Russian = 32, Unknown = 42 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>The folder for PlayerPrefs and saves; the host sets it.</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
		/// <summary>
		/// Streaming assets are read from the same folder as saves.
		/// </summary>
		public static string streamingAssetsPath { get { return persistentDataPath; } }
		/// <summary>The host's own package name, never the game's.</summary>
		public static string identifier { get { return "host.console"; } }
		public static string version { get { return "1.0"; } }
		public static string productName { get { return "host"; } }
		public static string companyName { get { return "host"; } }
		/// <summary>The device the host stands in for (a test may set Android).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isFocused { get { return true; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; }
		public static bool runInBackground { get; set; }
		public static event Action<string, string, LogType> logMessageReceived;
		/// <summary>Set by the host: what Quit does.</summary>
		public static Action onQuit;
		/// <summary>The last address OpenURL was asked to open.</summary>
		public static string lastOpenedUrl { get; private set; }
		/// <summary>
		/// Quit only runs the host's onQuit action, if one is set.
		/// </summary>
		public static void Quit() { onQuit?.Invoke(); }
		public static void OpenURL(string url) { lastOpenedUrl = url; Debug.Log("OpenURL " + url); }
		internal static void Log(string message, LogType type) { logMessageReceived?.Invoke(message, "", type); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		/// <summary>Whether Debug.Log lines are printed (the host turns them off for a quiet screen).</summary>
		public static bool printLogs = false;
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogError(object message, Object context) { LogError(message); }
		/// <summary>
		/// Both overloads do nothing, unlike Unity, which logs a message when the condition is
		/// false.
		/// </summary>
		public static void Assert(bool condition) { }
		public static void Assert(bool condition, object message) { }
		static void Write(object message, LogType type)
		{
			if (printLogs || type == LogType.Exception) Console.Error.WriteLine(type + ": " + message);
			Application.Log(message?.ToString(), type);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
		public static int sleepTimeout { get; set; }
	}
	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	/// <summary>Unity's JsonUtility: public and [SerializeField] fields to and from JSON.</summary>
	public static class JsonUtility
	{
		/// <summary>
		/// Newtonsoft.Json handles public fields and properties and skips private [SerializeField]
		/// fields, so it does not follow Unity's JsonUtility rules.
		/// </summary>
		public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json); }
		public static object FromJson(string json, Type type) { return Newtonsoft.Json.JsonConvert.DeserializeObject(json, type); }
		public static string ToJson(object obj) { return Newtonsoft.Json.JsonConvert.SerializeObject(obj); }
		public static string ToJson(object obj, bool prettyPrint) { return Newtonsoft.Json.JsonConvert.SerializeObject(obj, prettyPrint ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None); }
	}

	/// <summary>An Android Java interface implemented in C#: there is no Java side here.</summary>
	public class AndroidJavaProxy { public readonly string javaInterface; public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; } }
	public static class QualitySettings { public static int vSyncCount { get; set; } = 1; }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceModel { get { return "host"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int graphicsMemorySize { get { return 1024; } }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Stand-in for the input system: the host presses keys; there is no touch screen.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static void PressKey(KeyCode key) { down.Add(key); }
		internal static void EndFrame() { down.Clear(); }
		/// <summary>
		/// A pressed key counts for that one frame only, so GetKey matches GetKeyDown, unlike
		/// Unity, where GetKey holds while the key is down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// No mouse or touch input ever arrives: no button presses, zero touches, zero
		/// acceleration.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return false; }
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class MinAttribute : Attribute { public MinAttribute(float min) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	[AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } public RequireComponent(Type a, Type b) { } }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteAlways : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Method)] public class RuntimeInitializeOnLoadMethodAttribute : Attribute { public RuntimeInitializeOnLoadMethodAttribute() { } public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType t) { } }
	public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)] public class SelectionBaseAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class HelpURLAttribute : Attribute { public HelpURLAttribute(string url) { } }
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.Scripting
{
	[AttributeUsage(AttributeTargets.All)] public class PreserveAttribute : Attribute { }
}

namespace UnityEngine.Profiling
{
	/// <summary>Memory figures of the .NET runtime the host runs on.</summary>
	public static class Profiler
	{
		public static long GetTotalAllocatedMemoryLong() { return System.GC.GetTotalMemory(false); }
		public static long GetTotalReservedMemoryLong() { return System.GC.GetGCMemoryInfo().HeapSizeBytes; }
		public static long GetMonoUsedSizeLong() { return System.GC.GetTotalMemory(false); }
	}
}
