/*
 * Builds a row of indicator dots under sliderSegnaposto, one per frame, and highlights the current
 * one. SetDotGrid creates the dots with the first one red, and ChangePosition then moves the red,
 * reverse-scaled highlight from the previous index to the new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class NavigationDotEpisodio : MonoBehaviour {
	public GameObject sliderSegnaposto;
	public GameObject segnaposto;
	private GameObject grid;
	private int dotNumber;
	private List<UISprite> listSegnaposti;
	private Color origin;


	/// <summary>
	/// Starts at 0, which matches the dot that SetDotGrid highlights first.
	/// </summary>
	private int prevSegnaposto;
	// Use this for initialization
	void Start () {
		Init ();
	}

	public void  Init () {
		if (listSegnaposti == null) {
			listSegnaposti = new List<UISprite>();		
		}
	}


	public void SetDotGrid (int frameNumber){
		Init ();
		dotNumber = frameNumber;


		for (int i = 0; i < dotNumber; i++) {
			GameObject dot = NGUITools.AddChild(sliderSegnaposto,segnaposto);
			dot.name = i.ToString();
			// The collider is turned off so the dots ignore touches, and depth 1000 draws them
			// above widgets with lower depth.
			dot.GetComponent<BoxCollider>().enabled = false;
			UISprite spr = dot.GetComponent<UISprite>();
			spr.depth = 1000;
			listSegnaposti.Add(spr);
		}
		
		for (int i = 0; i < dotNumber; i++) {
			listSegnaposti[i].GetComponent<TweenScale>().PlayForward();
			listSegnaposti[i].color = Color.grey;
		}
		listSegnaposti [0].color = Color.red;
		listSegnaposti [0].GetComponent<TweenScale> ().PlayReverse ();

		sliderSegnaposto.GetComponent<UIGrid> ().Reposition ();
	}	

	public void ChangePosition(int position){
		this.listSegnaposti[position].color = Color.red;
		this.listSegnaposti[position].GetComponent<TweenScale> ().PlayReverse ();
		this.listSegnaposti[prevSegnaposto].color = Color.gray;
		this.listSegnaposti[prevSegnaposto].GetComponent<TweenScale> ().PlayForward ();
		prevSegnaposto = position;


	}

}
