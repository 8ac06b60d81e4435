/*
 * Drives the FlowView singleton from a SimplePanGesture. While the pan begins or changes, each
 * horizontal local step is passed to Flow. When it ends, the last movement decides between letting
 * the flow coast with Inertia and calling Flow with no argument.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;
using TouchScript.Gestures.Simple;

namespace ca.NorsaVik.CoverFlow
{
    public class DetectSimplePan : MonoBehaviour
    {
        public float Threshold = 0.1f;

        public void OnEnable()
        {
            GetComponent<SimplePanGesture>().StateChanged += HandleSimplePanStateChanged;
        }

        public void OnDisable()
        {
            GetComponent<SimplePanGesture>().StateChanged -= HandleSimplePanStateChanged;
        }

        private void HandleSimplePanStateChanged(object sender, TouchScript.Events.GestureStateChangeEventArgs e)
        {
            var gesture = sender as SimplePanGesture;

            switch (e.State)
            {
                // "SimplePanGesture.LocalDeltaPosition.x" is the horizontal distance between current and previous meaningful touches on local space.
                case Gesture.GestureState.Began:
                case Gesture.GestureState.Changed:
                    // Steps of zero are skipped, so Flow only sees actual movement.
                    if (gesture.LocalDeltaPosition != Vector3.zero) Singleton<FlowView>.Instance.Flow(gesture.LocalDeltaPosition.x);
                    break;

                case Gesture.GestureState.Ended:
                    // "SimplePanGesture.LocalTransformCenter" is Current LocalPosition (Position in local space).
                    // "SimplePanGesture.PreviousLocalTransformCenter" is Previous LocalPosition (Position in local space).
                    float delta = (gesture.LocalTransformCenter.x - gesture.PreviousLocalTransformCenter.x) * 0.5f;

                    // delta is half the final step of the center's x: 0.5 to 0.2 gives -0.15,
                    // which passes the 0.1 Threshold and goes to Inertia, while 0.1 to 0.05 gives
                    // -0.025 and goes to Flow().
                    if (Mathf.Abs(delta) > Threshold)
                    {
                        Singleton<FlowView>.Instance.Inertia(delta);
                    }
                    else
                    {
                        Singleton<FlowView>.Instance.Flow();
                    }
                    break;
            }

        }
    } //~class
} //~namespace
