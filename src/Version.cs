/// <summary>
/// Versione degli asset bundle nella cache: un numero più alto forza un nuovo download.
/// </summary>
public class Version {

	public int v = 1;
}
