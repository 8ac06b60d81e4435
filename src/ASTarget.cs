/*
 * A drop target that accepts only the card carrying its own name. On a trigger it copies that
 * card's sprite into its first child, destroys the card, enables its UIButton and reports its
 * index to ASRoot.
 */
using System;
using UnityEngine;

public class ASTarget : MonoBehaviour
{
    private GameObject root;
    private UISprite childSprite;

    private void Start()
    {
        // The ASRoot host is found by its clone name, so it must exist when this Start runs.
        this.root = GameObject.Find("GameAssociazioneOggetti(Clone)");
        this.childSprite = this.gameObject.transform.GetChild(0).GetComponent<UISprite>();
    }

    /// <summary>
    /// Other cards pass through with no effect; the names are numeric index strings, as int.Parse
    /// requires.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals(this.gameObject.name))
        {
            String childName = other.gameObject.name;

            UISprite collidedImage = other.gameObject.transform.GetChild(0).GetComponent<UISprite>();

            this.childSprite.atlas = collidedImage.atlas;
            this.childSprite.spriteName = collidedImage.spriteName;

            GameObject.Destroy(other.gameObject);

            this.gameObject.GetComponent<UIButton>().enabled = true;

            this.root.GetComponent<ASRoot>().VerifyVictory(int.Parse(this.gameObject.name));

            Debug.Log("trigger entered: " + other.gameObject.name);
        }
    }

    public void Description()
    {
        this.root.GetComponent<ASRoot>().ShowDescription(int.Parse(this.gameObject.name));
    }

}
