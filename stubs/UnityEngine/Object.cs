// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject): only what the game's scripts call, run by the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61, DontSave = 52 }

	public class Object
	{
		string objectName;
		internal bool destroyed;
		static int nextId;
		readonly int instanceId = ++nextId;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public override string ToString() { return name; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return instanceId; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			if (t > 0f) { Scheduler.After(t, () => Destroy(obj)); return; }
			// The object is destroyed at once here. Unity's Destroy waits until after the current
			// Update loop, so in this stub code later in the same frame already sees the object as
			// null.
			obj.DestroyNow();
		}
		public static void DestroyImmediate(Object obj) { Destroy(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity keeps only a root object, or a component on one, and warns for any other; this
			// stub keeps the whole hierarchy of the target's root instead.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			T copy = Instantiate(original);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) go.transform.SetParent(parent, worldPositionStays);
			return copy;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
			return copy;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T copy = Instantiate(original, parent);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
			return copy;
		}
		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return go.Clone(null);
			if (original is Component c)
			{
				GameObject clone = c.gameObject.Clone(null);
				int index = c.gameObject.components.IndexOf(c);
				return clone.components[index];
			}
			// Any other object, such as a ScriptableObject, becomes a shallow member copy that
			// shares its lists and other reference fields with the original, where Unity copies
			// the serialized data.
			Object copy = (Object)original.MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !(c is Behaviour b && !b.enabled)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Unity's CreateInstance needs no new() constraint and also calls Awake and OnEnable on
		/// the new instance; this stub only runs the constructor, and the Type overload below does
		/// the same.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type); }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		/// <summary>A blank placeholder (prefab or scene object with no art): the children and components the
		/// scripts look up are made when they are first asked for.</summary>
		internal bool placeholder;
		/// <summary>A prefab or other asset: outside every scene, so its scripts do not run.</summary>
		internal bool asset;
		bool activeSelfFlag = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			all.Add(this);
			Transform t = typeof(RectTransform).IsAssignableFrom(components.FirstOrDefault() ?? typeof(object)) ? new RectTransform() : new Transform();
			Attach(t);
			foreach (Type type in components)
				if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return !destroyed && !asset && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool CompareTag(string t) { return tag == t; }
		public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool wasActive = activeInHierarchy;
			activeSelfFlag = value;
			if (wasActive != activeInHierarchy) Scheduler.ActiveChanged(this, activeInHierarchy);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(transform is RectTransform))
			{
				RectTransform rt = new RectTransform();
				rt.CopyFrom(transform);
				rt.TakePlaceOf(transform);
				components[0] = rt;
				rt.owner = this;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			SceneFill.Fill(c);
			SceneFill.onFilled?.Invoke(c);
			Scheduler.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			Component found = components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
			if (found != null || !placeholder || !typeof(Component).IsAssignableFrom(type)) return found;
			// Unity gives null here. A placeholder instead gets the component made and attached,
			// and an abstract type is served by the first concrete type in its assembly that has a
			// parameterless constructor.
			Type concrete = type.IsAbstract ? type.Assembly.GetTypes().FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null) : type;
			if (concrete == null) return null;
			SceneFill.askedFor++;
			try { return AddComponent(concrete); } finally { SceneFill.askedFor--; }
		}
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren<Component>(false).FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.components.Where(c => c is T && !c.destroyed).Cast<T>());
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
		}
		/// <summary>
		/// Unlike Unity, this does not skip inactive objects. On a placeholder, asking for a
		/// component type makes that component on this object, so the parents are never reached.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		/// <summary>
		/// includeInactive is ignored, so inactive parents are always searched, where Unity skips
		/// them unless it is true.
		/// </summary>
		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			for (Transform t = transform; t != null; t = t.parent) found.AddRange(t.gameObject.GetComponents<T>());
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A component with no such method is silently passed over, and nothing is reported when no
		/// component receives the message, where Unity by default logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
				GameObject root = all.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
				Transform t = root?.transform.Find(parts[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal GameObject Clone(Transform parent)
		{
			// As in Unity only the copy's root is named "(Clone)"; its children keep their names.
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.placeholder = placeholder;
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelfFlag = activeSelfFlag;
			Transform t = copy.transform;
			if (transform is RectTransform) { copy.components.Clear(); t = new RectTransform(); copy.Attach(t); }
			t.CopyFrom(transform);
			if (parent != null) t.SetParent(parent, false);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(t);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Map(this, copy, map);
			List<Component> added = new List<Component>();
			foreach (Component c in components.Skip(1))
			{
				Component cc = (Component)c.CloneShallow();
				copy.Attach(cc);
				map[c] = cc;
				added.Add(cc);
			}
			foreach (Component cc in added) Remap(cc, map);
			foreach (Component cc in added) Scheduler.Added(cc);
			return copy;
		}
		static void Map(GameObject from, GameObject to, Dictionary<Object, Object> map)
		{
			map[from] = to;
			map[from.transform] = to.transform;
			for (int i = 0; i < from.transform.childCount && i < to.transform.childCount; i++)
				Map(from.transform.GetChild(i).gameObject, to.transform.GetChild(i).gameObject, map);
		}
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != null && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o) f.SetValue(c, MapObject(o, map));
					else if (value is System.Collections.IList list && (f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments().FirstOrDefault()) is Type element
						&& typeof(Object).IsAssignableFrom(element))
					{
						// A list of references is the clone's own, pointing at the clone's objects.
						System.Collections.IList copy = f.FieldType.IsArray ? Array.CreateInstance(element, list.Count) : (System.Collections.IList)Activator.CreateInstance(f.FieldType);
						for (int i = 0; i < list.Count; i++)
						{
							object mapped = list[i] is Object item ? MapObject(item, map) : list[i];
							if (f.FieldType.IsArray) copy[i] = mapped; else copy.Add(mapped);
						}
						f.SetValue(c, copy);
					}
				}
		}

		static Object MapObject(Object o, Dictionary<Object, Object> map)
		{
			if (map.TryGetValue(o, out Object mapped)) return mapped;
			if (o is Component oc && oc.gameObject != null && map.TryGetValue(oc.gameObject, out Object mappedGo)) return ((GameObject)mappedGo).GetComponent(oc.GetType());
			return o;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray()) Scheduler.Removed(c, wasActive);
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			transform.SetParent(null);
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner?.transform; } }
		public override string name { get { return owner?.name; } set { if (owner != null) owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public bool TryGetComponent<T>(out T component) { return owner.TryGetComponent(out component); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return owner.GetComponentsInParent<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		internal Object CloneShallow()
		{
			Object c = (Object)MemberwiseClone();
			c.destroyed = false;
			if (this is MonoBehaviour) KeepOnlySerialized(c);
			// Listeners added by scripts are not copied: the clone's events are its own and empty.
			for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Events.UnityEventBase e) f.SetValue(c, Activator.CreateInstance(e.GetType()));
			return c;
		}

		/// <summary>
		/// Unity's Instantiate builds a script anew and copies only its serialized fields: every other field of
		/// the clone is what the script's own initializers give (a plain data object is the clone's own).
		/// </summary>
		static void KeepOnlySerialized(Object c)
		{
			Object fresh = null;
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (SerializedByUnity(f)) continue;
					fresh = fresh ?? (Object)Activator.CreateInstance(c.GetType(), true);
					f.SetValue(c, f.GetValue(fresh));
				}
		}

		static bool SerializedByUnity(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !f.IsPublic && !f.IsDefined(typeof(SerializeField))) return false;
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)
				|| t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(System.Collections.IDictionary).IsAssignableFrom(t);
		}
		internal override void DestroyNow()
		{
			if (destroyed) return;
			// Unity refuses to destroy a Transform and logs an error; this stub destroys the whole
			// GameObject instead.
			if (this is Transform) { owner.DestroyNow(); return; }
			Scheduler.Removed(this, owner.activeInHierarchy);
			destroyed = true;
			owner.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (owner != null && owner.activeInHierarchy) Scheduler.EnabledChanged(this, value);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A method name that is not found throws a NullReferenceException here, where Unity
			// logs an error and starts nothing.
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}
		public void StopCoroutine(Coroutine routine) { Scheduler.StopCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Scheduler.StopCoroutine(this, routine); }
		public void StopCoroutine(string methodName) { Scheduler.StopCoroutine(this, methodName); }
		public void StopAllCoroutines() { Scheduler.StopAllCoroutines(this); }
		public void Invoke(string methodName, float time) { Scheduler.Invoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Scheduler.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Scheduler.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Scheduler.IsInvoking(this, methodName); }
		public bool IsInvoking() { return Scheduler.IsInvoking(this, null); }
		public static void print(object message) { Debug.Log(message); }
	}
}
