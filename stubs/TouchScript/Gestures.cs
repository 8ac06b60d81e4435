// Stand-in for TouchScript's gestures: components that raise StateChanged; the player drives them through SetState.
using System;
using UnityEngine;
using TouchScript.Events;

namespace TouchScript.Gestures
{
	public class Gesture : MonoBehaviour
	{
		public enum GestureState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized }

		public event EventHandler<GestureStateChangeEventArgs> StateChanged;
		public GestureState State { get; private set; }

		// Moves the gesture to a state and tells the subscribers (sender = this gesture).
		public void SetState(GestureState state)
		{
			GestureState prev = State;
			State = state;
			if (StateChanged != null) StateChanged(this, new GestureStateChangeEventArgs(state, prev));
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
		public Gestures.Gesture.GestureState PreviousState { get; private set; }

		public GestureStateChangeEventArgs(Gestures.Gesture.GestureState state, Gestures.Gesture.GestureState previousState)
		{
			State = state;
			PreviousState = previousState;
		}
	}
}

namespace TouchScript.Behaviors
{
	// Namespace only: the scripts import it and use none of its types.
	internal static class Unused { }
}
