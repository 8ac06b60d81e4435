/*
 * Keeps this tooltip object on the "Tooltip" layer and at local depth zero. When clicked, it
 * passes an empty text to UITooltip.
 */
using UnityEngine;

public class CustomTooltip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Only the root's layer is checked, so the children are moved to the layer only when the
		// root is not already on it.
		if (this.gameObject.layer != LayerMask.NameToLayer ("Tooltip")) {
			ChangeLayersRecursively (this.transform, "Tooltip");
		}
				
	}

	public static void ChangeLayersRecursively(Transform trans, string name)
	{
		trans.gameObject.layer = LayerMask.NameToLayer(name);
		foreach (Transform child in trans)
		{
			ChangeLayersRecursively(child, name);
		}

	}


	// Update is called once per frame
	void Update () {
		// Runs every frame and resets any local z offset to zero while keeping x and y.
		if (transform.localPosition.z != 0) {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y,0f);
		}
	}


	void OnClick()
	{

		UITooltip.ShowText(string.Empty);
	}

}
