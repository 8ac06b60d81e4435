/// <summary>
/// Abstract base for downloads, declaring Load and Extract for subclasses to implement.
/// </summary>
public abstract class BaseDownload : IDownload {

	public abstract void Load();
	public abstract void Extract();
}
