using System.Collections.Generic;

/// <summary>
/// Episodio della lista del menu.
/// </summary>
public class Episode {
	public string ID;
	public string Title;
	public string Description;
	/// <summary>
	/// Nome della copertina nell'asset bundle.
	/// </summary>
	public string SrcCover;
	/// <summary>
	/// Link dell'asset bundle dell'episodio.
	/// </summary>
	public string AssetBundle;
	public List<Person> Credits;
}
