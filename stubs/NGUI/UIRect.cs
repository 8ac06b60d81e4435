// Stand-in for NGUI's UIRect: a rectangle with four side anchors, the base of widgets and panels.
using UnityEngine;

// Geometry of the stand-in: a rect is centred on its transform's world position (no rotation or scale),
// width x height; a target without a UIRect counts as the UI root's area (UIRoot.size) centred on it.
public abstract class UIRect : MonoBehaviour
{
	public enum AnchorUpdate { OnEnable, OnUpdate }

	// One side: the target's side at `relative` (0 = left/bottom edge, 1 = right/top edge) plus `absolute` units.
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public AnchorPoint(float relative) { this.relative = relative; }
		public void Set(float relative, float absolute) { this.relative = relative; this.absolute = Mathf.RoundToInt(absolute); }
		public void Set(Transform target, float relative, float absolute) { this.target = target; Set(relative, absolute); }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);
	public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;
	float mAlpha = 1f;

	public Transform cachedTransform { get { return transform; } }
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
	// Width and height of the rect (widgets: their dimensions; panels: their area).
	public abstract Vector2 size { get; set; }

	public void SetAnchor(Transform t)
	{
		leftAnchor.Set(t, 0f, 0f); rightAnchor.Set(t, 1f, 0f);
		bottomAnchor.Set(t, 0f, 0f); topAnchor.Set(t, 1f, 0f);
	}

	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.Set(t, 0f, left); rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom); topAnchor.Set(t, 1f, top);
	}

	public void ResetAnchors() { }
	public void ResetAndUpdateAnchors() { ResetAnchors(); UpdateAnchors(); }

	// Moves and resizes the rect so that each anchored side sits where its anchor says; an unanchored side keeps the size.
	public void UpdateAnchors()
	{
		if (!(leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target)) return;
		Vector3 p = transform.position;
		Vector2 s = size;
		float l = p.x - s.x / 2, r = p.x + s.x / 2, b = p.y - s.y / 2, t = p.y + s.y / 2;
		if (leftAnchor.target) l = Side(leftAnchor, true);
		if (rightAnchor.target) r = Side(rightAnchor, true); else if (leftAnchor.target) r = l + s.x;
		if (!leftAnchor.target && rightAnchor.target) l = r - s.x;
		if (bottomAnchor.target) b = Side(bottomAnchor, false);
		if (topAnchor.target) t = Side(topAnchor, false); else if (bottomAnchor.target) t = b + s.y;
		if (!bottomAnchor.target && topAnchor.target) b = t - s.y;
		size = new Vector2(r - l, t - b);
		transform.position = new Vector3((l + r) / 2, (b + t) / 2, p.z);
	}

	static float Side(AnchorPoint a, bool horizontal)
	{
		UIRect rect = a.target.GetComponent<UIRect>();
		Vector2 s = rect != null ? rect.size : UIRoot.size;
		Vector3 c = a.target.position;
		float lo = horizontal ? c.x - s.x / 2 : c.y - s.y / 2;
		return lo + (horizontal ? s.x : s.y) * a.relative + a.absolute;
	}

	public void Start() { UpdateAnchors(); }
	public void Update() { if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors(); }
}
