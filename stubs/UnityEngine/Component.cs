// Stand-in for UnityEngine: Component and Behaviour, for running the scripts without Unity.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }

		/// <summary>
		/// Only this overload is imitated. Unity's Component also has SendMessage(string) and
		/// overloads taking SendMessageOptions.
		/// </summary>
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		internal bool on = true, awake, started, live; // live: OnEnable ran, OnDisable not yet
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awake && !destroyed && go.inScene && go.activeInHierarchy) Engine.Enable(this, value);
			}
		}
	}
}
