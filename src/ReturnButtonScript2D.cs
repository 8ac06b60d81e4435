/*
 * On mouse release, sends DisableGame to the object named Quindici, which is found once at Start.
 */
using UnityEngine;

public class ReturnButtonScript2D : MonoBehaviour {

	
	
	private GameObject quindici;


	private void Start () {
		quindici = GameObject.Find("Quindici");
	}
	
	
	private void Update () {
	
	}
	
	private void OnMouseUp(){
		quindici.SendMessage("DisableGame");
		Debug.Log("ReturnButtonScript");
	}
}
