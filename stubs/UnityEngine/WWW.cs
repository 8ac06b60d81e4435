// Stand-in for UnityEngine: WWW over file:// URLs, AssetBundle (a folder NAME.unity3d), Caching, MovieTexture, for running the scripts without Unity.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		string path;
		AssetBundle bundle;
		MovieTexture mov;
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }

		public WWW(string url)
		{
			path = url.StartsWith("file://") ? Uri.UnescapeDataString(url.Substring(7)) : null;
			if (path == null) error = "Unsupported URL (only file:// is served): " + url;
			else if (!File.Exists(path) && !Directory.Exists(path)) error = "Couldn't open file " + path;
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && error == null && Directory.Exists(path)) bundle = new AssetBundle { folder = path, name = Path.GetFileNameWithoutExtension(path) };
				return bundle;
			}
		}

		public MovieTexture movie
		{
			get
			{
				if (mov == null && error == null && File.Exists(path)) mov = (MovieTexture)Assets.LoadFile(path);
				return mov;
			}
		}

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		internal string folder;
		// The main asset is the file named "main" (any extension) in the bundle folder.
		public Object mainAsset { get { return Load("main"); } }
		public Object Load(string name) { return destroyed ? null : Assets.Load(folder, name, null); }
		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
			if (unloadAllLoadedObjects)
				foreach (var p in Assets.cache) if (p.Key.StartsWith(folder + "/")) Engine.DestroyNow(p.Value);
		}
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	// Plain stand-in of a .ogv movie: ready once loaded, plays until stopped; its sound clip never ends by itself.
	public class MovieTexture : Texture
	{
		AudioClip clip;
		public bool isReadyToPlay { get { return true; } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public AudioClip audioClip
		{
			get { if (clip == null) clip = new AudioClip { name = name, length = float.PositiveInfinity }; return clip; }
		}
	}
}
