/*
 * Keeps a UITexture as wide as its parent UIPanel, in play and edit mode, with its height
 * following the width at a fixed 1.99 aspect ratio.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DimensionTexture : MonoBehaviour {
	UITexture texture;
	UIPanel panel;
	float widthTmp;
	OffsetPosition offsetPos;
	
	void Awake () {
		texture = gameObject.GetComponent<UITexture>();
		
		// la texture si adatta alle dimensioni dello schermo 
		texture.aspectRatio = 1.99f;
		texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
		
		// mette la texture al centro dello schermo
		offsetPos = GetComponent<OffsetPosition>();
		if (offsetPos) {
			offsetPos.Reposition();
		}
	}
	
	void Start () {
		panel = NGUITools.FindInParents<UIPanel>(gameObject);
	}
	
	void FullScreen () {
		DebugConsole.Log("W " + panel.width);
		texture.SetDimensions((int)panel.width, 0);
	}
	
	void Update () {
		// widthTmp starts at 0, so the first Update always resizes; because the ratio is based on
		// width, a 995-wide panel yields a height near 500.
		if (panel.width != widthTmp) {
			changeWidth ();
		}
	}
	
	private void changeWidth () {
		texture.SetDimensions((int)panel.width, 0);
		widthTmp = panel.width;
	}
	
}
