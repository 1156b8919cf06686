// Stand-in for the Unity engine's player loop: Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy,
// coroutines and Invoke, driven frame by frame by the host (Scheduler.Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly IEnumerator root;
		internal object waitingFor;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator root) { this.owner = owner; this.root = root; stack.Push(root); }
	}

	public static class Scheduler
	{
		class State { public bool awoken, started, enabledCalled; }
		class Timed { public MonoBehaviour owner; public string method; public float at, repeat; public Action action; }

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<MonoBehaviour, State> states = new System.Runtime.CompilerServices.ConditionalWeakTable<MonoBehaviour, State>();
		static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timed> timers = new List<Timed>();

		/// <summary>Called with every exception a script throws, as Unity logs it and goes on.</summary>
		public static Action<Exception> onException = e => Console.Error.WriteLine(e);

		static State StateOf(MonoBehaviour b) { return states.GetOrCreateValue(b); }

		internal static bool Call(MonoBehaviour b, string name, object[] args = null)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (args?.Length ?? 0));
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, args);
				// Awake and OnEnable that return an enumerator are run as coroutines here, where
				// Unity runs only Start that way.
				if (result is IEnumerator routine && (name == "Start" || name == "Awake" || name == "OnEnable")) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { onException(e.InnerException); }
			return true;
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			live.Add(b);
			if (b.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			State s = StateOf(b);
			if (!s.awoken) { s.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !s.enabledCalled && b.gameObject.activeInHierarchy && !b.destroyed) { s.enabledCalled = true; Call(b, "OnEnable"); }
		}

		static void Sleep(MonoBehaviour b)
		{
			State s = StateOf(b);
			if (s.enabledCalled) { s.enabledCalled = false; Call(b, "OnDisable"); }
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			MonoBehaviour[] behaviours = go.GetComponentsInChildren<MonoBehaviour>(true);
			foreach (MonoBehaviour b in behaviours)
			{
				if (active && b.gameObject.activeInHierarchy) Wake(b);
				else if (!active)
				{
					Sleep(b);
					StopAllCoroutines(b);
				}
			}
		}

		internal static void EnabledChanged(Behaviour behaviour, bool enabled)
		{
			if (!(behaviour is MonoBehaviour b)) return;
			if (enabled) Wake(b); else Sleep(b);
		}

		internal static void Removed(Component c, bool wasActive)
		{
			if (!(c is MonoBehaviour b)) return;
			Sleep(b);
			if (StateOf(b).awoken) Call(b, "OnDestroy");
			StopAllCoroutines(b);
			CancelInvoke(b, null);
			live.Remove(b);
		}

		/// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale).</summary>
		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (MonoBehaviour b in live.ToArray())
			{
				if (b.destroyed || !b.isActiveAndEnabled) continue;
				State s = StateOf(b);
				if (!s.awoken) continue;
				if (!s.started) { s.started = true; Call(b, "Start"); }
			}
			foreach (MonoBehaviour b in live.ToArray())
				if (!b.destroyed && b.isActiveAndEnabled && StateOf(b).started) Call(b, "Update");
			RunTimers();
			// A coroutine started earlier in this same frame, in Start or Update, is stepped again
			// here. Its first yield of null, WaitForEndOfFrame or WaitForFixedUpdate therefore
			// lasts no frame, where Unity resumes it later. This loop never calls FixedUpdate.
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && Ready(c)) Step(c);
			foreach (MonoBehaviour b in live.ToArray())
				if (!b.destroyed && b.isActiveAndEnabled && StateOf(b).started) Call(b, "LateUpdate");
			SceneManagement.SceneManager.EndOfFrame();
		}

		static void RunTimers()
		{
			foreach (Timed t in timers.OrderBy(x => x.at).ToArray())
			{
				if (t.at - 1e-3f > Time.time || !timers.Contains(t)) continue;
				if (t.repeat > 0f) t.at += t.repeat; else timers.Remove(t);
				if (t.action != null) { try { t.action(); } catch (Exception e) { onException(e); } }
				else if (t.owner.destroyed) timers.Remove(t);
				else if (t.owner.isActiveAndEnabled || t.repeat <= 0f) Call(t.owner, t.method);
			}
		}

		internal static void After(float seconds, Action action) { timers.Add(new Timed { at = Time.time + seconds, action = action, repeat = -1f }); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitingFor;
			switch (w)
			{
				case null: return true;
				// A frame's worth of float rounding must not cost a whole extra frame (a 1 s wait is ten 0.1 s frames).
				case WaitForSeconds s: return Time.time >= s.until - 1e-3f;
				case WaitForSecondsRealtime r: return Time.realtimeSinceStartup >= r.until;
				case CustomYieldInstruction y: return !y.keepWaiting;
				case Coroutine inner: return inner.done;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { onException(e); Finish(c); return; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); continue; }
				object w = top.Current;
				if (w is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (w is WaitForSeconds s) s.until = Time.time + s.seconds;
				if (w is WaitForSecondsRealtime r) r.until = Time.realtimeSinceStartup + r.seconds;
				c.waitingFor = w;
				return;
			}
			Finish(c);
		}

		static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

		internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine) { if (routine != null) Finish(routine); }
		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.Where(x => x.owner == owner && x.root == routine).ToArray()) Finish(c);
		}
		internal static void StopCoroutine(MonoBehaviour owner, string methodName)
		{
			// Coroutines are matched by the enumerator's type name, so this also stops coroutines
			// started from an IEnumerator, which Unity's string overload leaves running.
			foreach (Coroutine c in coroutines.Where(x => x.owner == owner && x.root.GetType().Name.Contains("<" + methodName + ">")).ToArray()) Finish(c);
		}
		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.Where(x => ReferenceEquals(x.owner, owner)).ToArray()) Finish(c);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			timers.Add(new Timed { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && (method == null || t.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return timers.Any(t => ReferenceEquals(t.owner, owner) && (method == null || t.method == method));
		}

		/// <summary>Forgets every object, coroutine and timer: a fresh engine (tests use it between runs).</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray()) go.DestroyNow();
			live.Clear();
			coroutines.Clear();
			timers.Clear();
			Time.Reset();
			SceneManagement.SceneManager.Reset();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSecondsRealtime(float time) { seconds = time; until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; } = true;
		public float progress { get { return isDone ? 1f : 0f; } }
		public event Action<AsyncOperation> completed { add { value(this); } remove { } }
	}
}
