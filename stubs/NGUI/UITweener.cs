// Stand-in for NGUI's tweens: UITweener (factor 0..1 over game time) and TweenAlpha, TweenPosition, TweenScale, TweenRotation.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Forward, Reverse, Toggle }
	public enum DisableCondition { DoNotDisable, DisableAfterForward, DisableAfterReverse }
}

// enabled = running. Each frame tweenFactor moves by deltaTime / duration forward or back;
// at 1 (forward) or 0 (reverse) the tween stops and runs onFinished (`current` = the tween).
public abstract class UITweener : MonoBehaviour
{
	public static UITweener current;
	public AnimationCurve animationCurve;
	public float duration = 1f, tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mSign = 1f;

	public AnimationOrTween.Direction direction { get { return mSign < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward; } }

	void Update()
	{
		tweenFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mSign;
		if (mSign > 0f ? tweenFactor >= 1f : tweenFactor <= 0f)
		{
			tweenFactor = mSign > 0f ? 1f : 0f;
			OnUpdate(tweenFactor, true);
			enabled = false;
			UITweener prev = current;
			current = this;
			EventDelegate.Execute(onFinished);
			current = prev;
			return;
		}
		OnUpdate(tweenFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward)
	{
		mSign = forward ? 1f : -1f;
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
		tweenFactor = mSign < 0f ? 1f : 0f;
		OnUpdate(tweenFactor, false);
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
	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = Vector3.Lerp(from, to, f); }
}

// from and to are Euler angles.
public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f, bool isFinished) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}
