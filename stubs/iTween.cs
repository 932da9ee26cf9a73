// Small working replacement for iTween: the calls src/ makes. Each call adds an iTween component to
// its target that moves, scales or rotates it over "time" seconds of frames with its ease and loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack }
	public enum LoopType { none, pingPong }

	enum Kind { move, scale, rotate, shake }

	static System.Random random = new System.Random();

	Kind kind;
	Vector3 from, to;
	float time, elapsed;
	EaseType easeType;
	LoopType loopType;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, Kind.move, target.transform.position, args); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, Kind.scale, target.transform.localScale, args); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, Kind.rotate, target.transform.eulerAngles, args); }

	/// <summary>
	/// Counts whole turns: z 0.1 turns 36 degrees.
	/// </summary>
	public static void RotateBy (GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.eulerAngles;
		Launch(target, Kind.rotate, start, args).to = start + Axes(args, new Vector3()) * 360;
	}

	/// <summary>
	/// Shakes around the start rotation by up to the degrees given, dying away to the start.
	/// </summary>
	public static void ShakeRotation (GameObject target, Hashtable args)
	{
		Launch(target, Kind.shake, target.transform.eulerAngles, args).to = Axes(args, new Vector3());
	}

	/// <summary>
	/// Replaces a running tween of the same kind; axes not given keep their start value.
	/// </summary>
	static iTween Launch (GameObject target, Kind kind, Vector3 start, Hashtable args)
	{
		target.components.RemoveAll(c => c is iTween && ((iTween)c).kind == kind);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = start;
		tween.to = Axes(args, start);
		tween.time = Convert.ToSingle(args["time"]);
		tween.easeType = (EaseType)args["EaseType"];
		tween.loopType = (LoopType)args["LoopType"];
		return tween;
	}

	static Vector3 Axes (Hashtable args, Vector3 missing)
	{
		return new Vector3(Axis(args, "x", missing.x), Axis(args, "y", missing.y), Axis(args, "z", missing.z));
	}

	// Ints and floats are both taken.
	static float Axis (Hashtable args, string key, float missing) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing; }

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		bool done = loopType == LoopType.none && t >= 1;
		if (done) t = 1;
		// pingPong goes forth in even spans of time and back in odd ones.
		if (loopType == LoopType.pingPong)
		{
			t %= 2;
			if (t > 1) t = 2 - t;
		}
		Vector3 value;
		if (kind == Kind.shake)
		{
			float fade = 1 - t;
			value = from + new Vector3(to.x * Shake(), to.y * Shake(), to.z * Shake()) * fade;
		}
		else
		{
			value = done ? to : from + (to - from) * Ease(t);
		}
		if (kind == Kind.move) transform.position = value;
		else if (kind == Kind.scale) transform.localScale = value;
		else transform.eulerAngles = value;
		if (done) gameObject.components.Remove(this);
	}

	static float Shake () { return (float)(random.NextDouble() * 2 - 1); }

	float Ease (float t)
	{
		const float s = 1.70158f;
		if (easeType == EaseType.easeInBack) return t * t * ((s + 1) * t - s);
		if (easeType == EaseType.easeOutBack)
		{
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		}
		return t;
	}
}
