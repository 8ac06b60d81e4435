// Stand-in for LeanTween: scale tweens of a GameObject over game time (LeanTween, LTDescr, LeanTweenType).
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeSpring }

public class LTDescr
{
	public int id;
	internal Vector3 from, to;
	internal float time, passed;

	public LTDescr setEase(LeanTweenType ease) { return this; }

	// Position along the way at t in 0..1 (easeSpring): overshoots and settles on 1.
	internal float Eval(float t)
	{
		return 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * (1f - t) * (1f - t);
	}
}

public static class LeanTween
{
	static int lastId;

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		LeanTweenRunner run = go.GetComponent<LeanTweenRunner>();
		if (run == null) run = go.AddComponent<LeanTweenRunner>();
		LTDescr d = new LTDescr { id = ++lastId, from = go.transform.localScale, to = to, time = time };
		run.tweens.Add(d);
		return d;
	}

	public static void cancel(GameObject go, int id)
	{
		LeanTweenRunner run = go.GetComponent<LeanTweenRunner>();
		if (run != null) run.tweens.RemoveAll(d => d.id == id);
	}
}

// Runs the tweens of its object each frame.
public class LeanTweenRunner : MonoBehaviour
{
	internal List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			d.passed += Time.deltaTime;
			float t = d.time > 0f ? Mathf.Min(d.passed / d.time, 1f) : 1f;
			transform.localScale = d.from + (d.to - d.from) * d.Eval(t);
			if (t >= 1f) tweens.Remove(d);
		}
	}
}
