/*
 * Holds one draggable piece of the card game as read from XML. Its image name and position are
 * fixed at construction through private setters, and a description can be set later.
 */
using UnityEngine;

public class ASObjectStart {
	private string image, description;
	private float positionX, positionY;

    public string Description
    {
        get
        {
            return description;
        }

        set
        {
            description = value;
        }
    }

    /// <summary>
    /// Gives the image name, then X and Y, separated by spaces. Like ASObjectEnd, it hides ToString
    /// rather than overriding it.
    /// </summary>
    public string ToString()
	{
		return image + " " + positionX.ToString() + " " + positionY.ToString();
	}

	public string Image {
		get {
			return this.image;
		}
		private set {
			image = value;
		}
	}

	public float PositionX {
		get {
			return this.positionX;
		}
		private set {
			positionX = value;
		}
	}

	public float PositionY {
		get {
			return this.positionY;
		}
		private set {
			positionY = value;
		}
	}

	public ASObjectStart(string image, float positionX, float positionY)
	{
		this.image = image;
		this.positionX = positionX;
		this.positionY = positionY;
	}
}
