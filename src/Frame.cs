using System.Collections.Generic;

/// <summary>
/// Frame di un container. Le frame del livello principale sono anche i passi della storia:
/// titolo, descrizione, tempo, overlay e suono vanno al ControllerSwipe.
/// </summary>
public class Frame {
	public Image Img;
	public List<IconPoint> IconPoints;
	public string Title;
	public string Description;
	/// <summary>
	/// Secondi prima dello scorrimento automatico; 0 = aspetta l'utente.
	/// </summary>
	public float Sleep;
	public Image Overlay;
	public Audio Sound;
}
