// Stand-in for UnityEngine: Resources, TextAsset, Texture2D, Sprite and the asset file loader, for running the scripts without Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return Assets.Load(Engine.ResourcesPath, path, null); }
		public static Object Load(string path, Type type) { return Assets.Load(Engine.ResourcesPath, path, type); }
		public static Object[] LoadAll(string path)
		{
			var list = new List<Object>();
			string dir = Assets.Dir(Engine.ResourcesPath, path.Split('/'));
			if (dir != null)
				foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
				{
					Object o = Assets.LoadFile(f);
					if (o != null) list.Add(o);
				}
			return list.ToArray();
		}
		/// <summary>
		/// It frees nothing here, whereas Unity unloads assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class TextAsset : Object
	{
		internal string content;
		public override string ToString() { return content; }
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		int w, h;
		Color[] px;
		public Texture2D(int width, int height) { w = width; h = height; px = new Color[w * h]; }
		public override int width { get { return w; } }
		public override int height { get { return h; } }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || x + blockWidth > w || y + blockHeight > h) throw new ArgumentException("Texture2D.GetPixels: block out of bounds");
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++) Array.Copy(px, (y + j) * w + x, r, j * blockWidth, blockWidth);
			return r;
		}
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != px.Length) throw new ArgumentException("Texture2D.SetPixels: wrong array size");
			Array.Copy(colors, px, px.Length);
		}
		/// <summary>
		/// The body is empty here because GetPixels reads the array that SetPixels wrote, so
		/// changes show at once; Unity's Apply uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		internal static Texture2D FromPng(byte[] bytes)
		{
			StbImageSharp.ImageResult img = StbImageSharp.ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			Texture2D t = new Texture2D(img.Width, img.Height);
			for (int row = 0; row < img.Height; row++)
				for (int col = 0; col < img.Width; col++)
				{
					int i = (row * img.Width + col) * 4;
					t.px[(img.Height - 1 - row) * img.Width + col] = new Color(img.Data[i] / 255f, img.Data[i + 1] / 255f, img.Data[i + 2] / 255f, img.Data[i + 3] / 255f);
				}
			return t;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// rect and pivot are ignored here, so the sprite stands for the whole texture; Unity's
		/// sprite covers only the rect's region of the texture, placed around the pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture == null ? "" : texture.name };
		}
	}

	// Files of the Resources folder and of bundle folders: paths case-insensitive, the last part with or without extension.
	internal static class Assets
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		internal static string Dir(string dir, IEnumerable<string> parts)
		{
			foreach (string part in parts)
			{
				if (part == "" || dir == null) continue;
				dir = Directory.Exists(dir) ? Array.Find(Directory.GetDirectories(dir), d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) : null;
			}
			return dir != null && Directory.Exists(dir) ? dir : null;
		}

		internal static Object Load(string root, string path, Type type)
		{
			if (root == null || path == null) return null;
			string[] parts = path.Replace('\\', '/').Split('/');
			string dir = Dir(root, new ArraySegment<string>(parts, 0, parts.Length - 1));
			if (dir == null) return null;
			string last = parts[parts.Length - 1];
			foreach (string f in Directory.GetFiles(dir))
			{
				string n = Path.GetFileName(f);
				if (!string.Equals(n, last, StringComparison.OrdinalIgnoreCase) && !string.Equals(Path.GetFileNameWithoutExtension(n), last, StringComparison.OrdinalIgnoreCase)) continue;
				Object o = LoadFile(f);
				if (o != null && (type == null || type.IsInstanceOfType(o))) return o;
			}
			return null;
		}

		internal static Object LoadFile(string file)
		{
			Object o;
			if (cache.TryGetValue(file, out o) && o) return o;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			byte[] bytes = File.ReadAllBytes(file);
			switch (ext)
			{
				case ".png": case ".jpg": case ".jpeg": o = Texture2D.FromPng(bytes); break;
				case ".wav": o = AudioClip.FromWav(bytes); break;
				case ".ogv": o = new MovieTexture(); break;
				case ".meta": return null;
				default:
					string text = System.Text.Encoding.UTF8.GetString(bytes);
					if (ext == ".json") o = Layout.Build(text);
					if (o == null) o = new TextAsset { content = text.TrimStart('\uFEFF') };
					break;
			}
			if (o.name == "") o.name = Path.GetFileNameWithoutExtension(file);
			cache[file] = o;
			return o;
		}
	}
}
