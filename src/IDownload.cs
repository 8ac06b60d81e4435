/// <summary>
/// Declares parameterless loading and extracting operations that return no result.
/// </summary>
public interface IDownload {

	void Load();
	void Extract();
}
