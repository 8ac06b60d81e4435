using System.Collections.Generic;

/// <summary>
/// Matrice di carte: righe (livelli) di carte.
/// </summary>
public class Matrix {
	public string Title;
	public List<LevelMatrix> Levels;
}
