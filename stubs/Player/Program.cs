// Stands in for starting the Unity app: settings from options or PLAYER_* environment variables, scene 0 or SCENE, then commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		string scene = "0";
		Dictionary<string, string> options = new Dictionary<string, string>();
		for (int i = 0; i < args.Length; i++)
			if (args[i].StartsWith("--") && i + 1 < args.Length) options[args[i].Substring(2)] = args[++i];
			else scene = args[i];
		Func<string, string> get = k => options.ContainsKey(k) ? options[k] : Environment.GetEnvironmentVariable("PLAYER_" + k.ToUpperInvariant());
		Func<string, int, int> number = (k, d) => get(k) == null ? d : int.Parse(get(k));

		Host host = new Host(get("resources"), get("streaming"), number("width", 1280), number("height", 720), number("seed", 0));
		Engine.LogWriter = Console.Error;
		Console.Write(host.Run("load " + scene));
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Console.Write(host.Run(line));
		}
		return 0;
	}
}
