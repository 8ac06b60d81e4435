/*
 * Shows feedback on the scene object named "Victory". The panel is looked up in OnEnable, which
 * Unity runs before Start, and then faded in with its TweenAlpha. Victory replays the fade and
 * writes the message into the panel's first child UILabel.
 */
using UnityEngine;

public class ASBehavior : MonoBehaviour {
	private GameObject victoryPanel;
	private string victoryMessage_it = "Complimenti! Hai disposto gli oggetti in modo corretto ! Continua a navigare...";

    private void OnEnable()
    {
		victoryPanel = GameObject.Find ("Victory");

	}
	// Use this for initialization
	void Start () {
		victoryPanel.GetComponent<TweenAlpha>().PlayForward();
	}


	public void Victory(string message, bool isVictory = false)
	{
		victoryPanel.GetComponent<TweenAlpha>().PlayForward();
		UILabel lb = victoryPanel.GetComponentInChildren<UILabel>();
		lb.text = message;
		if (isVictory)
		{
			// Green is applied only when isVictory is true, and nothing here resets it, so a later
			// call without the flag keeps the earlier colour.
			lb.color = new Color32(17, 144, 17, 255);
		}
	}
}
