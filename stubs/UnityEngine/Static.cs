// Stand-in for UnityEngine: Time, Screen, Random, Debug, Application, LayerMask, for running the scripts without Unity.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.FrameStep; } }
	}

	public static class Screen
	{
		public static int width { get { return Engine.ScreenWidth; } }
		public static int height { get { return Engine.ScreenHeight; } }
	}

	public static class Random
	{
		public static int Range(int min, int max) { return max <= min ? min : Engine.random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.LogWriter.WriteLine(message); }
		public static void LogWarning(object message) { Engine.LogWriter.WriteLine("Warning: " + message); }
		/// <summary>
		/// context is ignored here; in Unity it selects that object when the message is clicked in
		/// the Console.
		/// </summary>
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Engine.LogWriter.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static string streamingAssetsPath { get { return Engine.StreamingAssetsPath; } }
		public static void LoadLevel(string name) { Engine.PendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.SceneNames != null && index >= 0 && index < Engine.SceneNames.Length ? Engine.SceneNames[index] : index.ToString()); }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Tooltip" };
		public static int NameToLayer(string name) { return name == "" ? -1 : System.Array.IndexOf(names, name); }
	}
}
