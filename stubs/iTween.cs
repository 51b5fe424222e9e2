// A small working replacement for the iTween plug-in: MoveTo, ScaleTo and RotateTo tween the target
// in an iTween component's own Update on game time, with the easings and loops the game names.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutElastic, easeOutBounce, easeOutBack, easeInBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float clock, delay, duration;
	bool running, stopped;
	Vector3 from, to;

	/// <summary>Keys in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// Pairs are read in order and an odd trailing argument is dropped, while iTween's own Hash
		// logs an error and returns null when the count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) tween.End();
	}

	/// <summary>A new tween of the same kind on an object replaces the older one.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween older in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) older.End();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
	}

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	static float Number(object value) { return Convert.ToSingle(value); }
	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Number(args[key]) : otherwise; }

	Vector3 Value
	{
		get { return kind == "position" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles; }
		set
		{
			if (kind == "position") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else transform.eulerAngles = value;
		}
	}

	/// <summary>Axes not given keep their values; with a speed, duration = distance / speed.</summary>
	void Begin()
	{
		from = Value;
		to = args.ContainsKey(kind) ? (Vector3)args[kind] : from;
		to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		Vector3 d = to - from;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		duration = args.ContainsKey("speed") ? distance / Number(args["speed"]) : Number("time", 1);
		running = true;
	}

	void Update()
	{
		if (stopped) return;
		clock += Time.deltaTime;
		if (clock < delay) return;
		if (!running) Begin();
		float p = duration <= 0 ? 1 : (clock - delay) / duration;
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none && p >= 1)
		{
			Value = to;
			End();
			// Only the message name is sent, so any oncompleteparams is ignored here, while iTween
			// passes that value along with the SendMessage call.
			if (args.ContainsKey("oncomplete"))
				((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage((string)args["oncomplete"]);
			return;
		}
		if (loop == LoopType.pingPong && (int)p % 2 == 1) p = 1 - p % 1;
		else p %= 1;
		Value = from + (to - from) * Ease(p);
	}

	float Ease(float t)
	{
		const float back = 1.70158f;
		switch (args.ContainsKey("easetype") ? (EaseType?)args["easetype"] : null)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeOutElastic: return t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			case EaseType.easeOutBack: t -= 1; return t * t * ((back + 1) * t + back) + 1;
			case EaseType.easeInBack: return t * t * ((back + 1) * t - back);
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return 1 - (float)Math.Pow(2, -10 * t); // iTween's own default, easeOutExpo
		}
	}
}
