// A small working replacement for iTween, the outside tween library, which no registry here serves: only
// the calls that the game makes. Each tween is a component on its object that moves, turns or scales the
// transform linearly from a start to an end value over "time" (default 1) after "delay", once, looping or
// ping-ponging, on scaled time unless "ignoretimescale", until Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingPong }

	char kind;
	bool local, ignoreTimeScale;
	float time, delay, elapsed;
	LoopType loop;
	Vector3 from, to;
	bool[] axes = new bool[3];

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, 'm', (now, value) => value, false);
	public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, 'm', (now, value) => value, true);
	public static void MoveAdd(GameObject target, Hashtable args) => Launch(target, args, 'm', (now, value) => now + value, false);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, 'r', (now, value) => value, false);
	public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, 'r', (now, value) => now + value, false);
	public static void ScaleBy(GameObject target, Hashtable args) => Launch(target, args, 's', (now, value) => now * value, false);

	public static void Stop(GameObject target) => target.components.RemoveAll(c => c is iTween);

	static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static void Launch(GameObject target, Hashtable args, char kind, Func<float, float, float> end, bool fromValues)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		// looptype must be a LoopType value here; a string, which iTween also accepts, fails this
		// cast.
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		Vector3 now = tween.Value, given = now;
		for (int i = 0; i < 3; i++)
			if (tween.axes[i] = args.ContainsKey("xyz"[i].ToString())) given[i] = end(now[i], Number(args, "xyz"[i].ToString(), 0));
		if (!fromValues) { tween.from = now; tween.to = given; }
		else { tween.from = given; tween.to = now; tween.Value = given; }
	}

	Vector3 Value
	{
		get => kind == 'r' ? transform.localEulerAngles : kind == 's' ? transform.localScale : local ? transform.localPosition : transform.position;
		set
		{
			if (kind == 'r') transform.localEulerAngles = value;
			else if (kind == 's') transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = (elapsed - delay) / time;
		if (t < 0) return;
		if (loop == LoopType.none && t >= 1) gameObject.components.Remove(this);
		// Every tween runs linearly whatever easetype is given; real iTween defaults to
		// easeOutExpo.
		t = loop == LoopType.none ? Math.Min(t, 1) : loop == LoopType.loop ? t % 1 : 1 - Math.Abs(t % 2 - 1);
		var value = Value;
		for (int i = 0; i < 3; i++) if (axes[i]) value[i] = from[i] + (to[i] - from[i]) * t;
		Value = value;
	}
}
