/*
 * Start runs as a coroutine: it prints the time, waits for WaitAndPrint to wait two seconds and
 * print, then prints "Done".
 */
using UnityEngine;
using System.Collections;

public class TestStart : MonoBehaviour {


    public TestStart() { }

	private IEnumerator Start () {
        print("Starting " + Time.time);

        yield return StartCoroutine(WaitAndPrint(2.0f));

        print("Done " + Time.time);
    }
	
    private IEnumerator WaitAndPrint(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        print("WaitAndPrint " + Time.time);
    }

} // class TestStart
