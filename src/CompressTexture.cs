using UnityEngine;

#region Compression Coroutines
class CompressTexture : Midworld.UnityCoroutine
{
	/// <summary>
	/// Contains the resulting compressed texture after the coroutine has finished.
	/// </summary>
	public Texture2D compressedTexture;

	public CompressTexture(Texture2D texture) : this(texture, true)
	{
	}

	/// <summary>
	/// Always finishes at once with compressedTexture null, so callers must handle a null result.
	/// </summary>
	public CompressTexture(Texture2D texture, bool removeReadableMemory)
	{
		Debug.LogWarning("CompressTexture only supports Android.");
		compressedTexture = null;
		isDone = true;
	}
}
#endregion
