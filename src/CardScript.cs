/*
 * Added by CardGameScript to each target card. When a collider whose object has the same name,
 * meaning the same pair index, enters the trigger, it destroys that dragged card and reports the
 * index to the CardGameScript on the object named "GameAssociazioneTessere(Clone)".
 */
using UnityEngine;

public class CardScript : MonoBehaviour {
	private GameObject root;

	// Use this for initialization
	void Start () {
		root = GameObject.Find("GameAssociazioneTessere(Clone)");

	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Equals(gameObject.name))
		{
			Destroy(other.gameObject);
            root.GetComponent<CardGameScript>().VerifyVictory(int.Parse(gameObject.name));
			Debug.Log("trigger entered: " + other.gameObject.name );
		}
	}

}
