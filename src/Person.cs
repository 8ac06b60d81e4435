/// <summary>
/// Persona dei crediti di un episodio.
/// </summary>
public class Person {
	public string Name;
	public string Title;
	public string Description;
	/// <summary>
	/// Colore della riga, per esempio "#FF0000".
	/// </summary>
	public string Color;
}
