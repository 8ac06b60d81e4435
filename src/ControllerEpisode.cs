/*
 * Drives an episode view with two separate counters. One steps through a list of story pages by
 * playing their UIPlayTween components. The other tracks swipes and moves a row of navigation
 * dots. Stories are registered through AddStory, and the dot grid is sized from totalSwipe once in
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerEpisode : MonoBehaviour {

	public List<UIPlayTween> stories;
	private int currentStory;
	private TweenAlpha FadeIN,FadeOUT;
	public NavigationDotEpisodio navigationDot;
	int currentSwipe;

	public int totalSwipe;
	// Use this for initialization
	void Start () {
		
		currentStory=0;
		navigationDot.SetDotGrid(totalSwipe);
				
	}
	
	/// <summary>
	/// Returns false and adds nothing when the object has no UIPlayTween. Every story after the
	/// first has its parent deactivated and a one-second flip started from 180 to 0 degrees about
	/// Y.
	/// </summary>
	public bool AddStory(GameObject story)
	{
		UIPlayTween flip = story.GetComponent<UIPlayTween>();
		if(flip)
		{
			if(stories.Count > 0)
			{
				story.transform.parent.gameObject.SetActive(false);

				Quaternion from = new Quaternion();
				Quaternion to = new Quaternion();
                from.eulerAngles = new Vector3(0f, 180, 0f);
				to.eulerAngles = new Vector3(0f, 0f, 0f);
				TweenFlip.Begin(flip.gameObject, 1f, from , to);
			}
			stories.Add(flip);

			return true;
		}
		return false;
	}
	
	void Update () {
	
	}

	public void OnSwipeLeft()
	{
		// Keeps currentSwipe between 0 and totalSwipe - 1. With totalSwipe 3, left swipes go 0, 1,
		// 2 and then stop.
		if(currentSwipe<totalSwipe-1)
		{
			navigationDot.ChangePosition(++currentSwipe);
		}
	}

	public void OnSwipeRight()
	{
		if(currentSwipe>0)
		{
			navigationDot.ChangePosition(--currentSwipe);
		}
	}

	public void NextStory()
	{
		if(currentStory<stories.Count-1)
		{
			ChangeStory(stories[currentStory],stories[currentStory+1]);
			currentStory++;
		}
	}

	public void PrevStory()
	{
		
		if(currentStory>0)
		{
			ChangeStory(stories[currentStory],stories[currentStory-1]);
			currentStory--;
		}
	}

	public void ChangeStory(UIPlayTween actual,UIPlayTween next)
	{
		Debug.Log("CHANGE STORY");
		// Both tweens are played forward; which page is current follows only from the list order
		// and currentStory.
		actual.Play(true);
		next.Play(true);
	}

	/// <summary>
	/// Prepares an alpha tween on obj, adding UIPlayTween and TweenAlpha when missing. With IN, the
	/// widget starts opaque and the tween runs from 1 to 0. Otherwise the widget starts hidden, the
	/// tween runs from 0 to 1, and the object is disabled after playing forward.
	/// </summary>
	private void Fade(GameObject obj,bool IN)
	{
		UIWidget wdg = obj.GetComponent<UIWidget>();
		UIPlayTween PLAY = obj.GetComponent<UIPlayTween>();
		if(PLAY == null)
		{
			PLAY = obj.AddComponent<UIPlayTween>();
		}
		TweenAlpha TWEEN = obj.GetComponent<TweenAlpha>();
		if(TWEEN == null)
		{
			TWEEN = obj.AddComponent<TweenAlpha>();
		}else{
			TWEEN.ResetToBeginning();
		}

		if(IN)
		{
			wdg.alpha=1;
			TWEEN.from=1;
			TWEEN.to=0;
			
		}else{
			PLAY.disableWhenFinished=AnimationOrTween.DisableCondition.DisableAfterForward;
			wdg.alpha=0;
			TWEEN.from=0;
			TWEEN.to=1;
		}
	}



}
