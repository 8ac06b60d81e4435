// Stand-in for the DebugConsole on-screen log: writes to the engine's log.
public static class DebugConsole
{
	public static void Log(string message) { UnityEngine.Engine.LogWriter.WriteLine(message); }
}
