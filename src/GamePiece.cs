/*
 * Holds one game piece: a sprite name and atlas, a description, a sprite position, and a box
 * position with a second pair of box coordinates. All values are set in the constructor and
 * exposed through read-only getters.
 */
using UnityEngine;

public class GamePiece {
	private string sprite;
	private UIAtlas atlas;
	private string description;
	private float spriteX, spriteY, boxX, boxY, boxCX, boxCY;

	public string Sprite {
		get {
			return this.sprite;
		}
	}
	public UIAtlas Atlas {
		get {
			return this.atlas;
		}
	}
	public string Description {
		get {
			return this.description;
		}
	}
	public float SpriteX {
		get {
			return this.spriteX;
		}
	}
	public float SpriteY {
		get {
			return this.spriteY;
		}
	}
	public float BoxX {
		get {
			return this.boxX;
		}
	}
	public float BoxY {
		get {
			return this.boxY;
		}
	}
	public float BoxCX {
		get {
			return this.boxCX;
		}
	}
	public float BoxCY {
		get {
			return this.boxCY;
		}
	}
	
	/// <summary>
	/// Arguments are stored exactly in the order given, with no checks, so a null sprite, atlas or
	/// description passes through unchanged.
	/// </summary>
	public GamePiece(string sprite, UIAtlas atlas, string description, float spriteX, float spriteY, float boxX, float boxY, float boxCX, float boxCY){
		this.sprite = sprite;
		this.atlas = atlas;
		this.description = description;
		this.spriteX = spriteX;
		this.spriteY = spriteY;
		this.boxX = boxX;
		this.boxY = boxY;
		this.boxCX = boxCX;
		this.boxCY = boxCY;
	}

}
