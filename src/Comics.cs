/// <summary>
/// Fumetto di un punto di interesse.
/// </summary>
public class Comics {
	public string Text;
	/// <summary>
	/// Lato del punto dove sta il fumetto: "Left", "Right", altrimenti centrato.
	/// </summary>
	public string Position;
}
