/*
 * Swaps a card's visible face halfway through a TweenRotation on Y. Update reads the current angle
 * while the tween runs: going forward it shows the back at 90 degrees or more, going in reverse it
 * shows the front at 90 or less. The stop flag limits this to one swap per run and clears once the
 * tween is disabled, and Reset restores the front on every enable.
 */
using UnityEngine;

public class CardFlip : MonoBehaviour
{
	public GameObject front;
	public GameObject back;
	
	private bool stop;
	private TweenRotation tween;
	
	void OnEnable() { Reset(); }
	
	void Start ()
	{
		if (front == null || back == null)
		{
			Debug.LogError("Panello FRONT/BACK non dichiarati"); 
			return;
		}
	
		if (tween == null)
			tween = this.GetComponent<TweenRotation>();
		Reset();
	}
	
	void Reset()
	{
		// The back is turned 180 degrees so it reads correctly once the card has turned over.
		back.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
	    front.SetActive(true);
	    back.SetActive(false);

		this.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		stop = false;
		
		if (tween == null)
			tween = this.GetComponent<TweenRotation>();
		
		// A tween left in reverse is not rewound.
		if (tween.direction != AnimationOrTween.Direction.Reverse)
			tween.ResetToBeginning();
	}
	
	void Update ()
	{
		float rotY = this.transform.localRotation.eulerAngles.y;
		if (tween.enabled)
		{
			if (!stop)
			{
			    if (tween.direction == AnimationOrTween.Direction.Forward)
				{
				    if (rotY >= 90f)
					{
				        front.SetActive(false);
				        back.SetActive(true);
						stop = true;
					}
				}
				else if (tween.direction == AnimationOrTween.Direction.Reverse)
				{
					// eulerAngles gives 0 to 360, so the reverse check fires as the angle falls
					// back toward 0.
					if (rotY <= 90f)
					{
				    	front.SetActive(true);
				    	back.SetActive(false);
						stop = true;
					}
				}
			}
		}
		else 
			stop = false;
	}
}
