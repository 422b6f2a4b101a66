// Stand-in for the iTween plug-in: a small working replacement with the calls the game makes. MoveTo and
// ScaleTo move or scale the target linearly over "time" after "delay", then send "oncomplete" to
// "oncompletetarget"; Stop ends every tween. Written from the game's calls, not from the plug-in.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	bool scale, local;
	float delay, duration, elapsed;
	float?[] to = new float?[3];
	Vector3 from;
	bool begun;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	public static void Stop()
	{
		foreach (iTween t in Engine.Objects.SelectMany(o => o.GetComponents<iTween>()).ToList()) Destroy(t);
	}

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween t = target.AddComponent<iTween>();
		t.scale = scale;
		t.local = scale || (args.ContainsKey("islocal") && (bool)args["islocal"]);
		t.delay = Number(args, "delay", 0f);
		t.duration = Number(args, "time", 1f);
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++) t.to[i] = args.ContainsKey(axes[i]) ? Number(args, axes[i], 0f) : (float?)null;
		t.onComplete = args["oncomplete"] as string;
		object completeTarget = args["oncompletetarget"];
		t.onCompleteTarget = completeTarget is Component ? ((Component)completeTarget).gameObject : (completeTarget as GameObject ?? target);
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Value
	{
		get { return scale ? transform.localScale : (local ? transform.localPosition : transform.position); }
		set
		{
			if (scale) transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Value;
		}
		// The tween is always linear and any "easetype" key is ignored, unlike iTween, whose
		// default ease is easeOutExpo.
		float k = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
		Vector3 v = from;
		for (int i = 0; i < 3; i++)
		{
			if (to[i].HasValue) v[i] = Mathf.Lerp(from[i], to[i].Value, k);
		}
		Value = v;
		if (k < 1f) return;
		Destroy(this);
		if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
	}
}
