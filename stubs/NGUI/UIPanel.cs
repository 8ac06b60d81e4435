// Stand-in for NGUI's UIPanel, UIRoot, UIGrid, UIScrollBar and UIScrollView.
using UnityEngine;

public class UIPanel : UIRect
{
	float mWidth, mHeight;

	// The panel's area: the UI root's area until anchors set it.
	public float width { get { return mWidth > 0 ? mWidth : UIRoot.size.x; } }
	public float height { get { return mHeight > 0 ? mHeight : UIRoot.size.y; } }

	public override Vector2 size
	{
		get { return new Vector2(width, height); }
		set { mWidth = value.x; mHeight = value.y; }
	}
}

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 720;
	static UIRoot mRoot;

	// The UI's area in UI units: activeHeight high, as wide as the screen's proportions give.
	public static Vector2 size
	{
		get
		{
			if (!mRoot) mRoot = (UIRoot)FindObjectOfType(typeof(UIRoot));
			float h = mRoot ? mRoot.activeHeight : Screen.height;
			return new Vector2(h * Screen.width / Screen.height, h);
		}
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement;
	public float cellWidth = 200f, cellHeight = 200f;

	void Start() { Reposition(); }

	// Child i (in order, inactive ones too) goes to x = i * cellWidth (Horizontal) or y = -i * cellHeight (Vertical), keeping its z.
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(i * cellWidth, 0f, z) : new Vector3(0f, -i * cellHeight, z);
			i++;
		}
	}
}

public class UIScrollBar : MonoBehaviour
{
	public float barSize = 1f;
	public int numberOfSteps;
	float mValue;

	// 0..1; with more than one step, snapped to the nearest of numberOfSteps evenly spaced values.
	public float value
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			if (numberOfSteps > 1) mValue = Mathf.RoundToInt(mValue * (numberOfSteps - 1)) / (float)(numberOfSteps - 1);
		}
	}
}

public class UIScrollView : MonoBehaviour { }
