// Stand-in for NGUI's UICamera (last hit), UITooltip (shown text), UIButton and UIDragDropItem.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Where the last touch or click hit; the player sets it before sending OnClick.
	public static RaycastHit lastHit;
}

public class UITooltip : MonoBehaviour
{
	// The text on show (null or empty: none).
	public static string text;
	public static void ShowText(string tooltipText) { text = tooltipText; }
}

public class UIButton : MonoBehaviour
{
	// What the editor wires to the button: run on a click while the button is enabled.
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

public class UIDragDropItem : MonoBehaviour { }
