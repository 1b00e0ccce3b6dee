// Stand-in for the iTween tweening library, not the library: Hash, ScaleFrom and ScaleTo, which scale an
// object over "time" seconds after "delay" seconds through the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, delay, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>From the scale in args to the object's own.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args) =>
		Tween(target, Scale(target.transform.localScale, args), target.transform.localScale, args);

	/// <summary>From the object's own scale to the one in args.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) =>
		Tween(target, target.transform.localScale, Scale(target.transform.localScale, args), args);

	static Vector3 Scale(Vector3 s, Hashtable args) =>
		new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), Get(args, "z", s.z));

	static float Get(Hashtable args, string key, float otherwise) =>
		args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static void Tween(GameObject target, Vector3 from, Vector3 to, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.time = Get(args, "time", 1);
		tween.delay = Get(args, "delay", 0);
		if (tween.delay <= 0) target.transform.localScale = from;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = time > 0 ? (elapsed - delay) / time : 1;
		transform.localScale = Vector3.Lerp(from, to, t);
		if (t >= 1) Destroy(this);
	}
}
