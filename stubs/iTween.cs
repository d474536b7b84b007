// Stand-in for iTween: MoveBy only. It moves the object by the amounts under "x", "y" and "z"
// over "time" seconds of scaled time, after "delay", with loopType "none", "loop" or "pingPong".
// Every ease type moves linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce,
		easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic,
		easeInOutElastic, punch
	}

	Vector3 from, by;
	float time, delay, elapsed;
	string loopType;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static float Get (Hashtable args, string key) => args[key] == null ? 0f : Convert.ToSingle (args[key]);

	public static void MoveBy (GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.from = target.transform.position;
		tween.by = new Vector3 (Get (args, "x"), Get (args, "y"), Get (args, "z"));
		tween.time = Get (args, "time");
		tween.delay = Get (args, "delay");
		tween.loopType = args["loopType"] as string ?? "none";
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if (loopType == "loop") t %= 1f;
		else if (loopType == "pingPong") t = 1f - Math.Abs (t % 2f - 1f);
		else t = Math.Min (t, 1f);
		transform.position = from + new Vector3 (by.x * t, by.y * t, by.z * t);
	}
}
