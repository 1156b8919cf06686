// The host's scene builder: what each scene of the game holds, built from the components named here
// (a component whose script is not in the build yet is left out, as a missing script is in Unity).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		static readonly Type[] noTypes = new Type[0];

		/// <summary>The objects of each scene: object name and the scripts on it.</summary>
		public static readonly Dictionary<string, string[][]> contents = new Dictionary<string, string[][]>
		{
			{ "Loading", new[]
				{
					new[] { "EventManager", "EventManager" },
					new[] { "SaveGame", "SaveGame" },
					new[] { "ApiManager", "ApiManager" },
					new[] { "Testing", "Testing" },
					new[] { "Canvas", "PanelManager" },
					new[] { "Loading", "Loading", "GameLoadingController" },
				}
			},
		};

		public static Type Script(string name) { return typeof(Singleton<>).Assembly.GetType(name); }

		public static void Build(string scene)
		{
			if (!contents.TryGetValue(scene, out string[][] objects)) return;
			foreach (string[] o in objects)
			{
				GameObject go = new GameObject(o[0]);
				for (int i = 1; i < o.Length; i++)
				{
					Type script = Script(o[i]);
					// A singleton that lives on from an earlier scene keeps its place.
					if (script == null || UnityEngine.Object.FindObjectOfType(script) != null && IsSingleton(script)) continue;
					go.AddComponent(script);
				}
			}
		}

		static bool IsSingleton(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Singleton<>)) return true;
			return false;
		}
	}
}
