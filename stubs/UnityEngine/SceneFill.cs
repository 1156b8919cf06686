// Stand-in for what loading a Unity scene does to a component's serialized fields: a field that the scene
// would hold is never null. Engine objects get a new blank object; serializable classes, strings, arrays
// and lists get an empty value; references to the game's own components are left to the host's scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneFill
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(Object).Assembly;
		static int placeholderDepth;
		/// <summary>Above 0 while a script asks a placeholder for a component it does not have yet.</summary>
		internal static int askedFor;

		/// <summary>The host's part of a prefab's content the scripts read (rows of a list), given when a component is made.</summary>
		public static Action<Component> onFilled;

		internal static void Fill(Component c)
		{
			for (Type type = c.GetType(); type != null && type.Assembly != engine; type = type.BaseType)
				FillFields(c, type, c.transform, 0);
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.Name.Contains("<")) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField));
		}

		static void FillFields(object target, Type type, Transform owner, int depth)
		{
			foreach (FieldInfo f in type.GetFields(Flags))
			{
				if (!Serialized(f) || f.GetValue(target) != null) continue;
				object value = Make(f.FieldType, f.Name, owner, depth);
				if (value != null) f.SetValue(target, value);
			}
		}

		internal static object Make(Type t, string name, Transform owner, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (t.IsAbstract) return null;
				// A prefab the field holds is an asset, outside the scene.
				if (t == typeof(GameObject)) return name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 ? Resources.Load<GameObject>(name) : Child(name, owner);
				if (typeof(Transform).IsAssignableFrom(t))
				{
					GameObject go = Child(name, owner);
					return t == typeof(RectTransform) ? go.AddComponent<RectTransform>() : go.transform;
				}
				if (typeof(Component).IsAssignableFrom(t))
				{
					if (t.Assembly == engine || t.Namespace != null && t.Namespace.StartsWith("TMPro")) return Child(name, owner).AddComponent(t);
					// In a component a script asks a placeholder prefab for, a reference to one of the game's
					// components is a part of that prefab (a row template and the like): made as a child holding it.
					// Scene objects are left to the host's scene builder.
					if (!owner.gameObject.placeholder || askedFor == 0 || placeholderDepth > 3) return null;
					placeholderDepth++;
					try { return Child(name, owner).AddComponent(t); } finally { placeholderDepth--; }
				}
				return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
			}
			if (depth < 7 && t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null
				&& !typeof(IDictionary).IsAssignableFrom(t))
			{
				object value = Activator.CreateInstance(t);
				for (Type b = t; b != null && b != typeof(object); b = b.BaseType) FillFields(value, b, owner, depth + 1);
				return value;
			}
			return null;
		}

		static GameObject Child(string name, Transform owner)
		{
			GameObject go = new GameObject(name) { placeholder = owner.gameObject.placeholder };
			go.transform.SetParent(owner, false);
			return go;
		}
	}
}
