/// <summary>
/// Punto di interesse su una frame.
/// </summary>
public class IconPoint {
	/// <summary>
	/// Nome del punto, anche nome della vista da aprire.
	/// </summary>
	public string ID;
	/// <summary>
	/// Posizione relativa nella frame (0..1, da sinistra e dal basso).
	/// </summary>
	public float X;
	public float Y;
	/// <summary>
	/// Fumetto del punto; se c'e' il punto apre il fumetto invece della vista.
	/// </summary>
	public Comics Comics;
}
