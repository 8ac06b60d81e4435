/// <summary>
/// Testo di una carta o didascalia di un'immagine.
/// </summary>
public class Label {
	public string Description;
	/// <summary>
	/// Allineamento, valore intero di NGUIText.Alignment.
	/// </summary>
	public NGUIText.Alignment Align;
	/// <summary>
	/// Oggetti a cui ancorare il testo (non letti dal JSON).
	/// </summary>
	public Targets TargetsAnchor = new Targets();
}
