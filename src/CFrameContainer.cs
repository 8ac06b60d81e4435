/// <summary>
/// Controller di un container di frame: segna per PageScrollView le pagine del livello principale.
/// L'animazione tra le frame e' il componente Corner o Fade aggiunto dal builder.
/// </summary>
public class CFrameContainer : BaseController {
}
