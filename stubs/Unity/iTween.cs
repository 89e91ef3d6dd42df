/*
 * Stand-in for the iTween tweening library: Hash, MoveTo (a Hashtable with x/y/z, time and delay,
 * or a position and a time) and FloatUpdate. Each MoveTo adds a component that moves the object
 * over the frames and removes itself at the end.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from, to;
	float time, delay, elapsed;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	/// <summary>Moves currentValue toward targetValue by speed of the difference a second.</summary>
	public static float FloatUpdate(float currentValue, float targetValue, float speed)
	{
		return currentValue + (targetValue - currentValue) * speed * Time.deltaTime;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = transform.position;
			to = args.Contains("position") ? (Vector3)args["position"] : from;
			if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
			if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
			if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
		}
		float f = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		transform.position = Vector3.Lerp(from, to, f);
		if (f >= 1f) Destroy(this);
	}
}
