using UnityEngine;

public class CCard : BaseController {

	public UITexture background;

	Texture2D background2D;

	int depth;

	private Texture2D Background2D {
		get { 
			return background2D; 
		}
		set { 
			background2D = value;
			background.mainTexture = value;
		}
	}

	private int Depth {
		get {
			return base.GetComponent<UIWidget>().depth;
		}
		set {
			base.GetComponent<UIWidget>().depth = value;
		}
	}

	/// <summary>
	/// Carica nella card le risorse associate.
	/// </summary>
	/// <param name="background">Texture di sfondo della card.</param>
	/// <param name="depth">Necessario per la sovrapposizione delle carte.</param>
	public void SetInfo(Texture2D background, int depth) {
		Background2D = background;
		Depth = depth;
	}

	public void Awake() {
	}
}
