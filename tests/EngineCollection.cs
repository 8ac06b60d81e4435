using UnityEngine;
using Xunit;

// The engine stand-in is static: tests drive the player one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

static class Ui
{
	// An object under "UI Root", shown or not; null when missing.
	public static GameObject Obj(string path)
	{
		Transform t = GameObject.Find("UI Root").transform.Find(path);
		return t == null ? null : t.gameObject;
	}
}
