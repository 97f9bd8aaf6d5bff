// Stand-in for the iTween tween library, which no package registry serves: Hash, RotateAdd (with
// "x"/"y"/"z", "time", "easetype" easeOutSine and "looptype" pingPong) and Stop, as the game calls them.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine }
	public enum LoopType { none, pingPong }

	Vector3 amount;
	Quaternion from;
	float time, elapsed;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Adds the rotation to the target's own over "time" seconds.</summary>
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.amount = new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
		tween.time = Get(args, "time", 1);
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.from = target.transform.localRotation;
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components)
			if (c is iTween)
				((iTween)c).enabled = false;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = elapsed / time;
		// pingPong goes back and forth; otherwise the tween ends at the full amount.
		f = loop == LoopType.pingPong ? (f % 2 > 1 ? 2 - f % 2 : f % 2) : Mathf.Clamp01(f);
		if (ease == EaseType.easeOutSine)
			f = Mathf.Sin(f * Mathf.PI / 2);
		transform.localRotation = from * Quaternion.Euler(amount * f);
	}
}
