// Stand-in for the iTween library: RotateTo, ScaleTo and MoveTo with time, islocal, easetype and
// oncomplete; a new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuart }

	string mKind;
	bool mLocal;
	float mTime, mElapsed;
	EaseType mEase;
	string mOnComplete;
	Vector3 mFrom, mTo;
	Quaternion mFromRotation, mToRotation;

	/// <summary>Pairs of name and value; names are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = null;
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.mKind == kind) tween = running;
		if (tween == null) tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mLocal = args["islocal"] is bool local && local;
		tween.mTime = args["time"] is float time ? time : 1f;
		// Without easetype the stub eases linearly; iTween itself defaults to easeOutExpo.
		tween.mEase = args["easetype"] is EaseType ease ? ease : EaseType.linear;
		tween.mOnComplete = args["oncomplete"] as string;
		tween.mElapsed = 0;
		Transform t = target.transform;
		if (kind == "rotation")
		{
			tween.mFromRotation = tween.mLocal ? t.localRotation : t.rotation;
			tween.mToRotation = Quaternion.Euler((Vector3)args[kind]);
		}
		else
		{
			tween.mFrom = kind == "scale" ? t.localScale : tween.mLocal ? t.localPosition : t.position;
			tween.mTo = (Vector3)args[kind];
		}
		tween.enabled = true;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float f = mTime <= 0 ? 1 : Mathf.Clamp01(mElapsed / mTime);
		float eased = mEase == EaseType.easeInQuart ? f * f * f * f : f;
		if (mKind == "rotation")
		{
			Quaternion q = Quaternion.Lerp(mFromRotation, mToRotation, eased);
			if (mLocal) transform.localRotation = q; else transform.rotation = q;
		}
		else if (mKind == "scale") transform.localScale = Vector3.Lerp(mFrom, mTo, eased);
		else if (mLocal) transform.localPosition = Vector3.Lerp(mFrom, mTo, eased);
		else transform.position = Vector3.Lerp(mFrom, mTo, eased);
		if (f < 1) return;
		// The finished tween is disabled and kept for reuse by Launch, whereas iTween destroys its
		// component when done.
		enabled = false;
		if (mOnComplete != null) gameObject.SendMessage(mOnComplete);
	}
}
