using LitJson;

/// <summary>
/// Riga della matrice. Le carte restano JSON: il campo "Type" dice quale entita' leggere.
/// </summary>
public class LevelMatrix {
	public JsonData Cards;
}
