using UnityEngine;

/// <summary>
/// Vista del video a tutto schermo: tiene il filmato che Close ferma.
/// </summary>
public class VideoFullScreenDesktop : MonoBehaviour {

	public MovieTexture movieTexture;
}
