/*
 * Rotates an object between two rotations as an NGUI tween started by Begin.
 */
using UnityEngine;

/// <summary>
/// Gira l'oggetto da una rotazione all'altra.
/// </summary>
public class TweenFlip : UITweener {

	public Quaternion from;

	public Quaternion to;

	protected override void OnUpdate (float factor, bool isFinished) {
		// Slerp takes the shortest arc, so factor 0.5 gives the halfway rotation.
		transform.localRotation = Quaternion.Slerp(from, to, factor);
	}

	public static TweenFlip Begin (GameObject go, float duration, Quaternion from, Quaternion to) {
		TweenFlip flip = go.GetComponent<TweenFlip>();
		if (flip == null)
			flip = go.AddComponent<TweenFlip>();

		flip.from = from;
		flip.to = to;
		flip.duration = duration;
		// Resetting restarts a reused component from its start rotation.
		flip.ResetToBeginning();
		flip.PlayForward();
		return flip;
	}
}
