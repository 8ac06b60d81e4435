// Stands in for the Unity scene files: each scene builds only the roots, tags and names the scripts look up, and its start component.
using UnityEngine;

static partial class Scenes
{
	// build index -> scene; Host builds a scene with the method of its name
	public static readonly string[] Names = { "sceneLoader", "Start", "Episode", "Error", "Credits", "Games" };

	static void sceneLoader() { Menu(); }

	static void Start() { Menu(); }

	static void Menu()
	{
		GameObject root = Root("NavigationBar");
		Obj("Progress", root, "progress").AddComponent<UIWidget>();
		Obj("Menu").AddComponent<CreateMenu>();
	}

	static void Episode()
	{
		GameObject root = Root("NavigationBarScena");
		Obj("Points", root, "Points");
		Obj("Listeners", root, "Listeners");
		Obj("Generator", null, "Generator").AddComponent<CreateEpisode>();
	}

	static void Error()
	{
		Obj("Reload", Root("NavigationBar")).AddComponent<ReloadScena>();
	}

	static void Credits()
	{
		GameObject root = Root("NavigationBar");
		NavigationView nav = root.GetComponentInChildren<NavigationView>();
		nav.credits = true;
		// the editor wires this scene's Back to LoadScena: no view is pushed here
		nav.backButton.GetComponent<UIButton>().onClick[0].methodName = "LoadScena";
		Obj("CreditsPage", root).AddComponent<CreditsButton>();
	}

	// "UI Root" (UIRoot, AudioSource, tag UIRoot) with its camera (tag MainCamera) and the navigation bar layout,
	// named "NavigationView"; returns UI Root.
	static GameObject Root(string navigationBar)
	{
		GameObject root = Obj("UI Root", null, "UIRoot");
		root.AddComponent<UIRoot>();
		root.AddComponent<AudioSource>();
		Obj("Camera", root, "MainCamera").AddComponent<Camera>();
		NGUITools.AddChild(root, Resources.Load(navigationBar) as GameObject).name = "NavigationView";
		return root;
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		return g;
	}
}
