using UnityEngine;
using System.Collections;

/// <summary>
/// Only logs timestamps around a 2-second wait. Start waits for WaitAndPrint to finish before it
/// prints "Done".
/// </summary>
public class PlayVideo : MonoBehaviour
{

    // Use this for initialization
    IEnumerator Start()
    {
        print("Starting " + Time.time);
 
        // start function WaitAndPrint then yield until it is completed
        yield return StartCoroutine(WaitAndPrint(2.0f));
 
        print("Done " + Time.time);
    }
 
    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        print("WaitAndPrint " + Time.time);

    } // WaitAndPrint()
   
}
