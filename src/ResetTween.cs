using UnityEngine;

public class ResetTween : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Reset()
    {
        // Expects a UITweener on this object and returns it to its start without playing.
        GetComponent<UITweener>().ResetToBeginning();
    }
}
