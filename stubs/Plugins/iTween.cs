// Stand-in for the iTween animation plug-in: MoveTo moves the object at its speed on the engine's clock,
// ValueTo sends each interpolated value to "onupdate"; both send "oncomplete" when done.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInSine, easeOutSine, easeInOutSine, spring, punch }

	Hashtable args;
	GameObject target;
	bool isMove, paused;
	Vector3 from, to;
	float fromValue, toValue, duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, true); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	static void Launch(GameObject target, Hashtable args, bool isMove)
	{
		if (isMove) foreach (iTween running in target.GetComponents<iTween>().Where(t => t.isMove)) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.target = target;
		tween.args = args;
		tween.isMove = isMove;
		if (isMove)
		{
			object position = args["position"];
			tween.from = target.transform.position;
			tween.to = position is Transform t ? t.position : (Vector3)position;
			float distance = Vector3.Distance(tween.from, tween.to);
			tween.duration = args.ContainsKey("speed") ? distance / System.Convert.ToSingle(args["speed"]) : Number(args, "time", 1f);
		}
		else
		{
			tween.fromValue = Number(args, "from", 0f);
			tween.toValue = Number(args, "to", 1f);
			tween.duration = Number(args, "time", 1f);
		}
		tween.duration += Number(args, "delay", 0f);
	}

	static float Number(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback; }

	public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) Destroy(t); }
	public static void Pause(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.paused = true; }
	public static void Resume(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.paused = false; }

	void Update()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		// Progress is linear in time and any easetype is ignored, unlike iTween, which eases it; a
		// delay is added to the duration, so the tween starts at once and runs over time plus
		// delay instead of waiting first.
		float progress = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		if (isMove) target.transform.position = Vector3.Lerp(from, to, progress);
		else if (args.ContainsKey("onupdate")) Send("onupdate", "onupdatetarget", Mathf.Lerp(fromValue, toValue, progress));
		if (progress < 1f) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) Send("oncomplete", "oncompletetarget", args["oncompleteparams"]);
	}

	void Send(string key, string targetKey, object value)
	{
		GameObject receiver = args[targetKey] as GameObject ?? target;
		if (value == null) receiver.SendMessage((string)args[key]); else receiver.SendMessage((string)args[key], value);
	}
}
