using System.Collections.Generic;

/// <summary>
/// Livello della storia: una fila di container.
/// </summary>
public class Level {
	/// <summary>
	/// Profondita' di visualizzazione delle frame del livello.
	/// </summary>
	public int Depth;
	public List<FrameContainer> Containers;
}
