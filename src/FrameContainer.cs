using System.Collections.Generic;

/// <summary>
/// Pagina di un livello, con le sue frame.
/// </summary>
public class FrameContainer {
	/// <summary>
	/// Animazione tra le frame: nome di un TypeAnimation ("Corner", "Fade"), altrimenti nessuna.
	/// </summary>
	public string Animation;
	public List<Frame> Frames;
}
