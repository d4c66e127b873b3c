// A small working replacement of the iTween animation library: Hash, MoveTo and MoveBy with the keys, eases and
// loops the scripts name. The tween is a component on the object and moves its position frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeInOutExpo }

	Hashtable args;
	bool by;
	float time, delay, elapsed;
	LoopType loopType;
	EaseType easeType;
	Vector3 from, to;

	/// <summary>Pairs of key and value; keys in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to the x, y and z given.</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

	/// <summary>Moves by the x, y and z given.</summary>
	public static void MoveBy(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool by)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.by = by;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.loopType = Enum.Parse<LoopType>(args["looptype"]?.ToString() ?? "none");
		tween.easeType = Enum.Parse<EaseType>(args["easetype"]?.ToString() ?? "linear");
	}

	void Start()
	{
		from = transform.position;
		to = new Vector3(Target("x", from.x), Target("y", from.y), Target("z", from.z));
	}

	float Target(string axis, float current)
	{
		if (!args.Contains(axis))
			return current;
		return Convert.ToSingle(args[axis]) + (by ? current : 0f);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = (elapsed - delay) / time;
		if (p < 0f)
			return;
		if (loopType == LoopType.none && p >= 1f)
		{
			p = 1f;
			enabled = false;
		}
		else if (loopType == LoopType.loop)
			p %= 1f;
		else if (loopType == LoopType.pingPong)
		{
			p %= 2f;
			if (p > 1f)
				p = 2f - p;
		}
		float e = easeType == EaseType.linear ? p : EaseInOutExpo(p);
		transform.position = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
	}

	static float EaseInOutExpo(float p)
	{
		if (p <= 0f || p >= 1f)
			return p <= 0f ? 0f : 1f;
		return p < 0.5f ? MathF.Pow(2f, 20f * p - 10f) / 2f : 1f - MathF.Pow(2f, 10f - 20f * p) / 2f;
	}
}
