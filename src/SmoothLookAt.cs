/*
 * Turns the object toward Target after each Update, either at once or by slerping at Damping times
 * frame time, then zeroing the x angle.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	public Transform Target;
	public float Damping = 6.0f;
	public bool Smooth = true;
	private Vector3 tmp;

	// Use this for initialization
	void Start () {
		// Freezing physics rotation keeps the rigidbody from fighting the scripted turns.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
    }

	// Update is called once per frame
    protected void LateUpdate()
    {
        if (Target)
        {
            tmp = new Vector3(Target.position.x, Target.position.y, Target.position.z);
            if (Smooth)
            {

                Quaternion rotation = Quaternion.LookRotation(tmp - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
            }
            else
                transform.LookAt(tmp);
        }
    }

}
