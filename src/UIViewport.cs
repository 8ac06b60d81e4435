using UnityEngine;

/// <summary>
/// This script, when attached to an orthographic camera, allows it to change the orthographic size based on the relationship between two specific Transforms.
/// It can be used to implement scrolling, since it automatically calculates the orthgraphic size needed for the bottom-right corner to match the specified
/// position, clipping the camera's view appropriately.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera used to get a proper 3D -> 2D position.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Both corners must be assigned; if either is null, LateUpdate leaves the camera's rect and
	/// size untouched.
	/// </summary>
	public Transform topLeft;
	public Transform bottomRight;
	/// <summary>
	/// Orthographic size when the viewport spans the full screen height; it scales with rect
	/// height, so fullSize 1 and a half-height rect give 0.5.
	/// </summary>
	public float fullSize = 1f;

	// Cached variables
	Camera mCam;

	/// <summary>
	/// Set up all required variables.
	/// </summary>

	void Start()
	{
		mCam = camera;
		// Falls back to the main camera when no source camera is set.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// The scrolling functionality is done in LateUpdate so that the camera can be visually adjusted after all objects have been animated to their final positions.
	/// </summary>

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Get the 2D positions of the two marked corners
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Calculate a proper rect based on the two screen points
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Calculate the new orthogonal size for the camera based on the camera height from the top-left corner and down to the bottom height
			float orthoSize = fullSize * rect.height;

			// If the camera needs to be update, set the new values
			if (rect != mCam.rect) mCam.rect = rect;
			// Values are compared first so unchanged ones are not reassigned every frame.
			if (mCam.orthographicSize != orthoSize) mCam.orthographicSize = orthoSize;
		}
	}
}
