/// <summary>
/// Animazione tra le frame di un container. None e' il valore se il nome non e' riconosciuto.
/// </summary>
public enum TypeAnimation {
	None,
	Corner,
	Fade
}
