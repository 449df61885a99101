// Replacement for the iTween tweens that the scripts use (Hash, MoveTo, RotateTo, ScaleBy), written
// from their callers: a tween is a component on its target that changes the position, the euler
// angles or the scale evenly from where they were to the end over "time" seconds.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string method;
	bool isLocal, loop;
	float startTime, time;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>A new tween replaces one of the same kind that still runs on the target.</summary>
	static void Launch(GameObject target, string method, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>()) if (running.method == method) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.isLocal = args["islocal"] is bool local && local;
		tween.loop = "loop".Equals(args["loopType"]);
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.startTime = Time.time;
		tween.from = tween.Read();
		float[] end = { tween.from.x, tween.from.y, tween.from.z };
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
		{
			if (!args.ContainsKey(axes[i])) continue;
			float value = Convert.ToSingle(args[axes[i]]);
			if (method == "scale") end[i] *= value;
			else if (method == "rotate") end[i] = ShortestTurnTo(end[i], value);
			else end[i] = value;
		}
		tween.to = new Vector3(end[0], end[1], end[2]);
		if (tween.time <= 0f)
		{
			tween.Apply(1f);
			Destroy(tween);
		}
	}

	static float ShortestTurnTo(float from, float angle)
	{
		float turn = ((angle - from) % 360f + 540f) % 360f - 180f;
		return from + turn;
	}

	Vector3 Read()
	{
		if (method == "move") return isLocal ? transform.localPosition : transform.position;
		if (method == "rotate") return isLocal ? transform.localEulerAngles : transform.eulerAngles;
		return transform.localScale;
	}

	void Apply(float t)
	{
		Vector3 value = from + (to - from) * t;
		if (method == "scale") transform.localScale = value;
		else if (method == "move" && isLocal) transform.localPosition = value;
		else if (method == "move") transform.position = value;
		else if (isLocal) transform.localEulerAngles = value;
		else transform.eulerAngles = value;
	}

	void Update()
	{
		float t = (Time.time - startTime) / time;
		if (t >= 1f && loop)
		{
			startTime += time;
			t -= 1f;
		}
		else if (t >= 1f)
		{
			Apply(1f);
			Destroy(this);
			return;
		}
		Apply(t);
	}
}
