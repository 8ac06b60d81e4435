// Stand-in for NGUI's SpringPosition: eases localPosition towards target, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target;

	// Each frame covers 10 * deltaTime of the remaining distance; within 0.1 units it snaps and stops.
	void Update()
	{
		Vector3 p = Vector3.Lerp(transform.localPosition, target, 10f * Time.deltaTime);
		if (Vector3.Distance(p, target) < 0.1f) { p = target; enabled = false; }
		transform.localPosition = p;
	}
}
