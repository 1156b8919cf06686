// The start: does Unity's part (builds the scenes, runs the frame loop) and reads commands from standard
// input: wait SECONDS, call Type.Method [args], click PATH (a tap on a button), show, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Program
	{
		/// <summary>Seconds of game time in one frame.</summary>
		public const float FrameSeconds = 0.1f;
		static bool quitting;

		public static int Main(string[] args)
		{
			Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
			GooglePlayGames.PlayGamesPlatform.savedGamesFolder = Environment.GetEnvironmentVariable("CLOUD_SAVE") ?? Path.Combine(Directory.GetCurrentDirectory(), "cloud");
			Start();
			Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
			string line;
			while (!quitting && (line = Console.ReadLine()) != null)
			{
				string result = Command(line);
				if (result != null) Console.WriteLine(result);
			}
			Quit();
			return 0;
		}

		/// <summary>Starts the game: the first scene, "Loading", and its first frame.</summary>
		public static void Start()
		{
			Application.onQuit = () => quitting = true;
			SceneManager.sceneBuilder = Scenes.Build;
			SceneFill.onFilled = Scenes.PrefabContent;
			SceneManager.Load("Loading");
			Scheduler.Frame(FrameSeconds);
		}

		public static void Wait(float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f && !quitting; t += FrameSeconds) Scheduler.Frame(FrameSeconds);
		}

		public static string Command(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return null;
			try
			{
				switch (words[0])
				{
					case "wait":
						Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
						return "scene " + SceneManager.GetActiveScene().name;
					case "call":
						object result = Call(words[1], words.Skip(2).ToArray());
						Scheduler.Frame(FrameSeconds);
						return result == null ? "ok" : "ok " + result;
					case "click":
						string clicked = Click(line.TrimStart().Substring(words[0].Length + 1));
						Scheduler.Frame(FrameSeconds);
						return clicked;
					case "show":
						return Show();
					case "quit":
						quitting = true;
						return null;
					default:
						return "unknown command: " + words[0];
				}
			}
			catch (Exception e)
			{
				return "error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException.Message : e.Message);
			}
		}

		/// <summary>What a button's onClick does: the public method on the live instance of the type (or a static one).
		/// An argument of a scene object's type names the object, or its place among the live ones; so does
		/// Type#SELECTOR.Method for the instance the method runs on.</summary>
		public static object Call(string target, string[] args)
		{
			int dot = target.LastIndexOf('.');
			string typeName = target.Substring(0, dot), selector = null;
			if (typeName.Contains('#'))
			{
				selector = typeName.Substring(typeName.IndexOf('#') + 1);
				typeName = typeName.Substring(0, typeName.IndexOf('#'));
			}
			Type type = Scenes.Script(typeName) ?? typeof(Application).Assembly.GetType(typeName);
			if (type == null) throw new ArgumentException("no type " + typeName);
			string name = target.Substring(dot + 1);
			MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
				.Where(m => m.Name == name && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length)
				.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			if (method == null) throw new ArgumentException("no public method " + target + " for " + args.Length + " arguments");
			object instance = null;
			if (!method.IsStatic)
			{
				instance = selector == null ? GameObject.all.SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType) : Convert(selector, type);
				if (instance == null) throw new ArgumentException("no live " + type.Name);
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
			return method.Invoke(instance, values);
		}

		static object Convert(string text, Type type)
		{
			if (type == typeof(string)) return text == "\"\"" ? "" : text;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (typeof(Component).IsAssignableFrom(type))
			{
				// A scene object: by its name, else by its place among the live ones of that type.
				Component[] live = GameObject.all.SelectMany(g => g.GetComponents<Component>()).Where(type.IsInstanceOfType).ToArray();
				return live.FirstOrDefault(c => c.name == text) ?? live[int.Parse(text)];
			}
			Type nullable = Nullable.GetUnderlyingType(type);
			return System.Convert.ChangeType(text, nullable ?? type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A tap on the active button at the end of that path of object names (the last names of its path in the
		/// scene, e.g. "RecruitmentDepartment/Workers/1/Employ"); a button that is not interactable refuses it.
		/// An object with no button takes the tap as Unity's OnMouseDown. PATH#X taps the X-th active object at that path (from 0).
		/// </summary>
		public static string Click(string path)
		{
			int hash = path.LastIndexOf('#'), index = 0;
			if (hash >= 0 && int.TryParse(path.Substring(hash + 1), out index)) path = path.Substring(0, hash);
			GameObject At(string[] names) => GameObject.all.Where(g => g.activeInHierarchy && EndsWith(g.transform, names)).ElementAtOrDefault(index);
			GameObject target = At(path.Split('/')) ?? At(path.Trim().Split('/'));
			if (target == null) throw new ArgumentException("no active object " + path);
			UnityEngine.UI.Button button = target.GetComponents<UnityEngine.UI.Button>().FirstOrDefault();
			if (button == null)
			{
				// No button: a tap on the object itself, Unity's OnMouseDown on its scripts (the car park's bar, a stand).
				target.SendMessage("OnMouseDown");
				return "ok";
			}
			if (!button.interactable) return "refused: " + path + " is not interactable";
			button.OnPointerClick(null);
			return "ok";
		}

		static bool EndsWith(Transform t, string[] names)
		{
			for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != names[i]) return false;
			return true;
		}

		/// <summary>The text of every active Text and TextMesh Pro component: what is on the screen.</summary>
		public static string Show()
		{
			var lines = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>())
				.Select(c => c is UnityEngine.UI.Text t && t.enabled ? t.text : c is TMPro.TMP_Text m && m.enabled ? m.text : null)
				.Where(s => !string.IsNullOrWhiteSpace(s));
			return "scene " + SceneManager.GetActiveScene().name + Environment.NewLine + string.Join(Environment.NewLine, lines);
		}

		/// <summary>Unity's quit: OnApplicationQuit on every script, then the objects go.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in GameObject.all.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>()))
				Scheduler.Call(b, "OnApplicationQuit");
			Scheduler.Reset();
		}
	}
}
