// Stand-in for TouchScript's gestures: components that raise StateChanged; the player drives them through SetState.
using System;
using UnityEngine;
using TouchScript.Events;

namespace TouchScript.Gestures
{
	public class Gesture : MonoBehaviour
	{
		public enum GestureState { Began, Changed, Ended, Recognized }

		public event EventHandler<GestureStateChangeEventArgs> StateChanged;

		// Tells the subscribers that the gesture has moved to a state (sender = this gesture).
		public void SetState(GestureState state)
		{
			if (StateChanged != null) StateChanged(this, new GestureStateChangeEventArgs(state));
		}
	}

	public class FlickGesture : Gesture
	{
		public Vector2 ScreenFlickVector { get; set; }
	}

	public class TapGesture : Gesture { }
	public class PressGesture : Gesture { }
	public class ReleaseGesture : Gesture { }
}

namespace TouchScript.Gestures.Simple
{
	public class SimplePanGesture : Gesture
	{
		public Vector3 LocalDeltaPosition { get; set; }
		public Vector3 LocalTransformCenter { get; set; }
		public Vector3 PreviousLocalTransformCenter { get; set; }
	}
}

namespace TouchScript.Events
{
	public class GestureStateChangeEventArgs : EventArgs
	{
		public Gestures.Gesture.GestureState State { get; private set; }

		public GestureStateChangeEventArgs(Gestures.Gesture.GestureState state) { State = state; }
	}
}

namespace TouchScript.Behaviors
{
	// Namespace only: the scripts import it and use none of its types.
	internal static class Unused { }
}
