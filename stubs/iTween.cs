// Stand-in for the iTween tweening library: ValueTo, ScaleTo and MoveTo, run on the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo }

	Hashtable args;
	bool isValue, isScale, begun;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// "from" to "to", sent to "onupdate" each frame.
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, true, false);
	// localScale to the "x", "y" and "z" given.
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, false, true);
	// The position's axes given, local when "islocal" is true.
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false, false);

	static void Launch(GameObject target, Hashtable args, bool isValue, bool isScale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.isValue = isValue;
		tween.isScale = isScale;
	}

	float Arg(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	Vector3 current
	{
		get => isScale ? transform.localScale : Equals(args["islocal"], true) ? transform.localPosition : transform.position;
		set
		{
			if (isScale) transform.localScale = value;
			else if (Equals(args["islocal"], true)) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0), time = Arg("time", 1);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = isValue ? new Vector3(Arg("from", 0), 0, 0) : current;
			to = isValue ? new Vector3(Arg("to", 0), 0, 0) : new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
		}
		float p = Math.Min(1f, (elapsed - delay) / time);
		// With no "easetype" the change here is linear, while iTween eases out exponentially by
		// default.
		float eased = Equals(args["easetype"], EaseType.easeOutExpo) ? 1 - (float)Math.Pow(2, -10 * p) : p;
		Vector3 v = p >= 1 ? to : from + (to - from) * eased;
		if (isValue) gameObject.SendMessage((string)args["onupdate"], args["to"] is int ? (object)(int)Math.Round(v.x) : v.x);
		else current = v;
		if (p < 1) return;
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}
}
