using UnityEngine;

public class NavPoints : MonoBehaviour {
	public GameObject prefab_point;
	private int current;

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Calling Generate leaves the scene unchanged, whatever n is.
	/// </summary>
	public void Generate(int n){





	}
}
