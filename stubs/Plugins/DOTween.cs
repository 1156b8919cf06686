// Stand-in for DOTween: a tween sets its end value when its time has passed on the engine's clock and
// then runs its callbacks; sequences run their tweens one after another.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, OutBack, InBack, InOutBack, OutBounce, InBounce, OutElastic, InElastic }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum PathType { Linear, CatmullRom, CubicBezier }
	public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
	public delegate void TweenCallback();

	public class Tween
	{
		internal object target;
		internal float duration, delay, started = -1f;
		internal int loops = 1;
		internal Action apply;
		internal TweenCallback onComplete, onKill, onStart, onUpdate;
		internal bool done;
		public object id;
		public bool IsActive() { return !done; }
		public bool IsPlaying() { return !done; }
		public float Duration() { return duration; }
		public void Kill() { Kill(false); }
		public virtual void Kill(bool complete)
		{
			if (done) return;
			if (complete) Finish(); else { done = true; DOTween.Remove(this); onKill?.Invoke(); }
		}
		public void Complete() { Finish(); }
		/// <summary>
		/// Play, Pause, Restart and Rewind do nothing here, unlike DOTween, where they control
		/// playback; a paused tween here still finishes on time.
		/// </summary>
		public void Play() { }
		public void Pause() { }
		public void Restart() { }
		public void Rewind() { }
		internal virtual float TotalTime { get { return delay + duration * Math.Max(1, loops); } }
		/// <summary>
		/// Finishing sets the end value in one step. DOTween moves the value every frame along its
		/// ease, so nothing here passes through the values in between.
		/// </summary>
		internal virtual void Finish()
		{
			if (done) return;
			done = true;
			DOTween.Remove(this);
			apply?.Invoke();
			onComplete?.Invoke();
			onKill?.Invoke();
		}
	}
	public class Tweener : Tween { }

	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> parts = new List<Tween>();
		internal readonly List<TweenCallback> callbacks = new List<TweenCallback>();
		internal float length;
		internal override float TotalTime { get { return delay + length * Math.Max(1, loops); } }
		internal Sequence Add(Tween t, float at)
		{
			DOTween.Remove(t);
			parts.Add(t);
			length = Math.Max(length, at + t.TotalTime);
			return this;
		}
		internal override void Finish()
		{
			if (done) return;
			// Parts apply only when the whole sequence ends, all in the same frame, not at their
			// own positions in time as in DOTween.
			foreach (Tween t in parts) t.Finish();
			foreach (TweenCallback c in callbacks) c();
			base.Finish();
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> running = new List<Tween>();
		static GameObject driver;

		internal static T Start<T>(T t, object target, float duration, Action apply) where T : Tween
		{
			t.target = target;
			t.duration = duration;
			t.apply = apply;
			running.Add(t);
			if (driver == null)
			{
				driver = new GameObject("DOTween");
				driver.AddComponent<TweenDriver>();
				UnityEngine.Object.DontDestroyOnLoad(driver);
			}
			return t;
		}
		internal static void Remove(Tween t) { running.Remove(t); }
		internal static void Tick()
		{
			foreach (Tween t in running.ToArray())
			{
				// onStart fires on the first tick, before any delay, whereas DOTween fires it
				// after the delay.
				if (t.started < 0f) { t.started = Time.time; t.onStart?.Invoke(); }
				// A tween with negative loops never finishes here and never calls onUpdate; in
				// DOTween, -1 loops forever and keeps updating.
				if (t.loops < 0) continue;
				t.onUpdate?.Invoke();
				// Time.time is scaled time and SetUpdate is ignored, so a tween marked for
				// independent update still waits on scaled time.
				if (Time.time - t.started >= t.TotalTime) t.Finish();
			}
		}

		public static Sequence Sequence() { return Start(new Sequence(), null, 0f, null); }
		public static bool IsTweening(object target) { return running.Any(t => Equals(t.target, target)); }
		public static int Kill(object target) { return Kill(target, false); }
		public static int Kill(object target, bool complete)
		{
			Tween[] found = running.Where(t => Equals(t.target, target) || Equals(t.id, target)).ToArray();
			foreach (Tween t in found) t.Kill(complete);
			return found.Length;
		}
		public static void Init() { }
		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) { return Start(new Tweener(), null, duration, () => setter(endValue)); }
	}

	class TweenDriver : MonoBehaviour
	{
		void Update() { DOTween.Tick(); }
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// SetEase, SetUpdate, SetAutoKill and SetRelative return the tween unchanged, whereas
		/// DOTween applies each of them.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { return t; }
		public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween { return t; }
		public static T SetRelative<T>(this T t) where T : Tween { return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete += action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill += action; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart += action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate += action; return t; }
		public static Sequence Append(this Sequence s, Tween t) { return s.Add(t, s.length); }
		public static Sequence Join(this Sequence s, Tween t) { return s.Add(t, s.parts.Count == 0 ? 0f : s.length - s.parts.Last().TotalTime); }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(t, atPosition); }
	}

	public static class ShortcutExtensions
	{
		static Tweener Go(object target, float duration, Action apply) { return DOTween.Start(new Tweener(), target, duration, apply); }
		public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false) { return Go(t, duration, () => t.position = end); }
		public static Tweener DOBlendableMoveBy(this Transform t, Vector3 by, float duration, bool snapping = false) { return Go(t, duration, () => t.position += by); }
		public static Tweener DOBlendableLocalMoveBy(this Transform t, Vector3 by, float duration, bool snapping = false) { return Go(t, duration, () => t.localPosition += by); }
		public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) { return Go(t, duration, () => t.eulerAngles = end); }
		public static Tweener DOScale(this Transform t, Vector3 end, float duration) { return Go(t, duration, () => t.localScale = end); }
		public static Tweener DOScale(this Transform t, float end, float duration) { return DOScale(t, new Vector3(end, end, end), duration); }
		/// <summary>
		/// Shakes move nothing here; only the duration and the callbacks take effect.
		/// </summary>
		public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true) { return Go(t, duration, null); }
		public static Tweener DOShakeRotation(this Transform t, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) { return Go(t, duration, null); }
		public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return Go(t, duration, () => { if (path.Length > 0) t.position = path[path.Length - 1]; });
		}
		public static Tweener DOAnchorPosY(this RectTransform t, float end, float duration, bool snapping = false) { return Go(t, duration, () => t.anchoredPosition = new Vector2(t.anchoredPosition.x, end)); }
		public static Tweener DOShakeAnchorPos(this RectTransform t, float duration, Vector2 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true) { return Go(t, duration, null); }
		public static Tweener DOFade(this CanvasGroup g, float end, float duration) { return Go(g, duration, () => g.alpha = end); }
		public static Tweener DOFade(this Graphic g, float end, float duration) { return Go(g, duration, () => { Color c = g.color; c.a = end; g.color = c; }); }
		public static Tweener DOFade(this SpriteRenderer g, float end, float duration) { return Go(g, duration, () => { Color c = g.color; c.a = end; g.color = c; }); }
		public static Tweener DOColor(this Graphic g, Color end, float duration) { return Go(g, duration, () => g.color = end); }
		public static Tweener DOColor(this SpriteRenderer g, Color end, float duration) { return Go(g, duration, () => g.color = end); }
		public static int DOKill(this Component c, bool complete = false) { return DOTween.Kill(c, complete); }
		public static int DOKill(this Material m, bool complete = false) { return DOTween.Kill(m, complete); }
	}
}
