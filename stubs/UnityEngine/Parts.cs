// Stand-in for UnityEngine: Camera, colliders, Rigidbody, Renderer, Material, Font and other plain parts, for running the scripts without Unity.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;
		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}
		// Plain orthographic mapping: the camera's position is the screen centre; orthographicSize is half the height.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = p - transform.position;
			float h = orthographicSize == 0 ? 1 : orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3((v.x / w + 1) / 2 * Screen.width, (v.y / h + 1) / 2 * Screen.height, v.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AnimationCurve { }

	public class Font : Object { }

	public enum FontStyle { Normal }
}
