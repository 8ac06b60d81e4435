// Stand-in for NGUI's UIPlayTween: plays every tween of a target object forward or back.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public Direction playDirection = Direction.Forward;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	EventDelegate mDone;
	List<UITweener> mPlaying = new List<UITweener>();
	GameObject mTarget;
	bool mForward;

	// Activates the target (tweenTarget, else this object) and plays its tweens forward when forward == (playDirection == Forward),
	// else in reverse (Toggle: each tween turns back if it has left its start, else plays forward).
	// When all have ended: the target is deactivated if disableWhenFinished names that direction, then onFinished runs.
	public void Play(bool forward)
	{
		mTarget = tweenTarget != null ? tweenTarget : gameObject;
		if (!mTarget.activeSelf) mTarget.SetActive(true);
		mForward = forward == (playDirection == Direction.Forward);
		if (mDone == null) mDone = new EventDelegate(OnTweenFinished);
		foreach (UITweener tw in mPlaying) if (tw) tw.RemoveOnFinished(mDone);
		mPlaying = new List<UITweener>(mTarget.GetComponents<UITweener>());
		foreach (UITweener tw in mPlaying)
		{
			tw.AddOnFinished(mDone);
			if (playDirection == Direction.Toggle) tw.Toggle(); else tw.Play(mForward);
		}
	}

	// As the default trigger of the widget: a click plays forward (while enabled).
	void OnClick()
	{
		if (enabled) Play(true);
	}

	void OnTweenFinished()
	{
		if (!mPlaying.Remove(UITweener.current)) return;
		UITweener.current.RemoveOnFinished(mDone);
		if (mPlaying.Count > 0) return;
		if (disableWhenFinished == (mForward ? DisableCondition.DisableAfterForward : DisableCondition.DisableAfterReverse))
			mTarget.SetActive(false);
		EventDelegate.Execute(onFinished);
	}
}
