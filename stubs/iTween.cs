// Stand-in for the iTween tweening library: a small tweener written from the scripts' calls. Each
// tween is a component on its object, advanced by the engine's clock every frame.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : Component, IClock
{
	public enum EaseType { linear, easeOutBounce, easeInOutBack }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float time;
	int frames;
	EaseType easeType;
	LoopType loopType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		Launch(target, "move", args, position, args.Contains("position") ? (Vector3)args["position"] : position);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args, target.transform.localScale, target.transform.localScale);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 angle = new Vector3(0, 0, target.transform.angle);
		Launch(target, "rotate", args, angle, angle);
	}

	/// <summary>The scale is pushed out by the amounts given and settles back by the end.</summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, "punch", args, target.transform.localScale, new Vector3());
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToArray()) Destroy(tween);
	}

	/// <summary>Only the axes given move; a new tween of a kind replaces the one running.</summary>
	static void Launch(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray()) Destroy(old);
		if (args.Contains("x")) to.x = Number(args["x"]);
		if (args.Contains("y")) to.y = Number(args["y"]);
		if (args.Contains("z")) to.z = Number(args["z"]);
		if (kind == "punch") to = from + to;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.to = to;
		// Only the keys read here take effect, and others such as delay or oncompleteparams are
		// ignored. iTween, by contrast, waits out a delay before starting and passes
		// oncompleteparams with the completion message.
		tween.easeType = args.Contains("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
		tween.loopType = args.Contains("loopType") ? (LoopType)args["loopType"] : LoopType.none;
		Vector3 d = to - from;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		tween.time = args.Contains("time") ? Number(args["time"])
			: args.Contains("speed") ? distance / Number(args["speed"]) : 1f;
	}

	static float Number(object value) { return Convert.ToSingle(value); }

	void IClock.Tick()
	{
		frames++;
		float t = time <= 0 ? 1 : Math.Min(1f, frames / (Engine.FramesPerSecond * time));
		// A punch here is a single sine hump out and back. iTween's punch instead swings back and
		// forth with shrinking size before it settles.
		Apply(kind != "punch" ? Ease(t) : t < 1 ? (float)Math.Sin(Math.PI * t) : 0);
		if (t < 1) return;
		if (loopType == LoopType.pingPong)
		{
			(from, to) = (to, from);
			frames = 0;
			return;
		}
		Destroy(this);
		if (args["oncomplete"] is string message && message != "")
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}

	void Apply(float p)
	{
		Vector3 v = new Vector3(from.x + (to.x - from.x) * p, from.y + (to.y - from.y) * p, from.z + (to.z - from.z) * p);
		if (kind == "move") transform.position = v;
		else if (kind == "rotate") transform.angle = v.z;
		else transform.localScale = v;
	}

	float Ease(float t)
	{
		if (easeType == EaseType.easeOutBounce)
		{
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
		if (easeType == EaseType.easeInOutBack)
		{
			const float s = 1.70158f * 1.525f;
			t *= 2;
			if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
			t -= 2;
			return 0.5f * (t * t * ((s + 1) * t + s) + 2);
		}
		return t;
	}
}
