/*
 * Turns the BoxCollider back on when a drag is released; the other handlers do nothing.
 */
using UnityEngine;

public class DragExample : MonoBehaviour
{
	void Start () {
        
	}
	

	void Update () {
	
	}


    void OnDrag(){
    }

    void OnDragRelease()
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
    }
}
