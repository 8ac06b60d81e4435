/*
 * Holds the data for one target slot of the card association game: a position, a collider size,
 * and an image with its own position and pixel size, all as plain read-write properties.
 */
using UnityEngine;

public class ASObjectEnd {
	private float positionX;
	private float positionY;
	private float colliderH;
	private float colliderW;

	private float imagePositionX;
	private float imagePositionY;
	private string image;
	private int imageW;
	private int imageH;


	/// <summary>
	/// Reports only position and collider values, in the order X, Y, height, width, with the image
	/// fields left out. Because this hides object.ToString instead of overriding it, a call through
	/// an object reference uses the default text.
	/// </summary>
	public string ToString()
	{
		return positionX.ToString() + " " + positionY.ToString()
			+ " " + colliderH.ToString() + " " + colliderW.ToString();
	}

	public string Image {
		get {
			return this.image;
		}
		set {
			image = value;
		}
	}

	public int ImageH {
		get {
			return this.imageH;
		}
		set {
			imageH = value;
		}
	}

	public int ImageW {
		get {
			return this.imageW;
		}
		set {
			imageW = value;
		}
	}

	public float ImagePositionX {
		get {
			return this.imagePositionX;
		}
		set {
			imagePositionX = value;
		}
	}

	public float ImagePositionY {
		get {
			return this.imagePositionY;
		}
		set {
			imagePositionY = value;
		}
	}

	public float ColliderW {
		get {
			return this.colliderW;
		}
		set {
			colliderW = value;
		}
	}

	public float ColliderH {
		get {
			return this.colliderH;
		}
		set {
			colliderH = value;
		}
	}

	public float PositionX {
		get {
			return this.positionX;
		}
		set {
			positionX = value;
		}
	}

	public float PositionY {
		get {
			return this.positionY;
		}
		set {
			positionY = value;
		}
	}

	/// <summary>
	/// The collider height comes before the width. The image fields start as null and zero and are
	/// set through the properties afterwards, as CardGameScript does after building each entry with
	/// all zeros.
	/// </summary>
	public ASObjectEnd(float positionX, float positionY, float colliderH, float colliderW)
	{
		this.positionX = positionX;
		this.positionY = positionY;
		this.colliderH = colliderH;
		this.colliderW = colliderW;
	}

}
