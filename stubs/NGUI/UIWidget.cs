// Stand-in for NGUI's widgets: UIWidget (colour, alpha, depth, size, aspect ratio), UISprite, UITexture, UIAtlas.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum AspectRatioSource { Free, BasedOnWidth }

	public Color color = Color.white;
	public int depth;
	public float aspectRatio = 1f;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	int mWidth = 100, mHeight = 100;

	public override float alpha { get { return color.a; } set { color.a = value; } }

	// With the aspect ratio kept (BasedOnWidth), height = width / aspectRatio.
	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}
	public int height
	{
		get { return keepAspectRatio == AspectRatioSource.BasedOnWidth ? Mathf.RoundToInt(mWidth / aspectRatio) : mHeight; }
		set { mHeight = value; }
	}

	public void SetDimensions(int w, int h) { mWidth = w; mHeight = h; }

	public override Vector2 size
	{
		get { return new Vector2(width, height); }
		set { mWidth = Mathf.RoundToInt(value.x); mHeight = Mathf.RoundToInt(value.y); }
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIAtlas : MonoBehaviour { }
