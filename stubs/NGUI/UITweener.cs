// Stand-in for NGUI's tweens: UITweener (factor 0..1 over game time) and TweenAlpha, TweenPosition, TweenScale, TweenRotation.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Forward, Reverse, Toggle }
	public enum DisableCondition { DoNotDisable, DisableAfterForward, DisableAfterReverse }
}

// enabled = running. Each frame tweenFactor moves by deltaTime / duration (after `delay` seconds from Play)
// forward or back; at 1 (forward) or 0 (reverse) a Once tween stops and runs onFinished (`current` = the tween).
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;
	public Style style;
	public AnimationCurve animationCurve;
	public float delay, duration = 1f, tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mSign = 1f, mWait;
	bool mStarted;

	public AnimationOrTween.Direction direction { get { return mSign < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward; } }

	void Update()
	{
		if (!mStarted) { mStarted = true; mWait = delay; }
		if (mWait > 0f) { mWait -= Time.deltaTime; return; }
		tweenFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mSign;
		if (style == Style.Loop && (tweenFactor > 1f || tweenFactor < 0f)) tweenFactor -= Mathf.Floor(tweenFactor);
		else if (style == Style.PingPong && (tweenFactor > 1f || tweenFactor < 0f))
		{
			tweenFactor = tweenFactor > 1f ? 2f - tweenFactor : -tweenFactor;
			mSign = -mSign;
		}
		else if (style == Style.Once && (mSign > 0f ? tweenFactor >= 1f : tweenFactor <= 0f))
		{
			tweenFactor = mSign > 0f ? 1f : 0f;
			Sample(tweenFactor, true);
			enabled = false;
			UITweener prev = current;
			current = this;
			EventDelegate.Execute(onFinished);
			current = prev;
			return;
		}
		Sample(tweenFactor, false);
	}

	public void Sample(float factor, bool isFinished) { OnUpdate(factor, isFinished); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward)
	{
		mSign = forward ? 1f : -1f;
		mStarted = false;
		enabled = true;
	}

	// Reverses a tween that has left its start, else plays it forward.
	public void Toggle()
	{
		Play(tweenFactor > 0f ? mSign < 0f : true);
	}

	// Back to the start of the current direction (0 forward, 1 reverse), without playing.
	public void ResetToBeginning()
	{
		mStarted = false;
		tweenFactor = mSign < 0f ? 1f : 0f;
		Sample(tweenFactor, false);
	}

	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }
	public void RemoveOnFinished(EventDelegate del) { EventDelegate.Remove(onFinished, del); }
}

// Alpha of the UIRect (widget or panel) on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	float mValue = 1f;

	public float value
	{
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : mValue; }
		set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; mValue = value; }
	}

	protected override void OnUpdate(float f, bool isFinished) { value = from + (to - from) * f; }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void OnUpdate(float f, bool isFinished) { value = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float f, bool isFinished) { value = Vector3.Lerp(from, to, f); }
}

// from and to are Euler angles.
public class TweenRotation : UITweener
{
	public Vector3 from, to;
	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }
	protected override void OnUpdate(float f, bool isFinished) { value = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}
