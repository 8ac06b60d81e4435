using UnityEngine;

/// <summary>
/// Simple script that places the game object at half of the width
/// reported by the ObjectManager, in the game object's local space.
/// </summary>

[ExecuteInEditMode]
public class OffsetPosition : MonoBehaviour
{
	UIGrid grid;
	/// <summary>
	/// Runs on enable and on start, also in edit mode, so the offset follows the current width.
	/// </summary>
	void OnEnable () { Init(); Reposition();}
	void Start () { Init(); Reposition(); }
	void Init()
	{
		if (grid == null)
		{
			grid = NGUITools.FindInParents<UIGrid>(gameObject);
		}
	}

	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		Init();

		// A width of 400 places the object at local x 200.
		float width = ObjectManager.Get().getWidth();

		// Reposition the game object
		transform.localPosition =  new Vector3(width/2, 0f, 0f);
		
	}
}
