// Stands in for the Unity scene file of the games menu: the GameCaller "Quindici", the title, ContainerGames and the game buttons.
using UnityEngine;

static partial class Scenes
{
	// GameRoot finds "Header" and its three games by name when it is enabled, so they come first.
	static void Games()
	{
		Obj("Camera", null, "MainCamera").AddComponent<Camera>();
		Obj("Title", Obj("Header"), "TitleNavBar").AddComponent<UILabel>().text = "Giochi";
		Obj("GameAssociazioneOggetti");
		Obj("GameAssociazioneTessere");
		Obj("GameQuindici");
		GameObject menu = Obj("Menu"), container = Obj("ContainerGames", null, "ContainerGames");
		container.SetActive(false);
		GameObject caller = Obj("Quindici", null, "GameCaller");
		GameCaller games = caller.AddComponent<GameCaller>();
		games.gameRoot = container;
		games.willDisableElement = new[] { GameButton(menu, "Oggetti", 0, "Anfore"), GameButton(menu, "Tessere", 1, "Tessere"),
			GameButton(menu, "Puzzle", 2, null), GameButton(menu, "Altro", 9, null) };
		caller.AddComponent<GameRoot>();
	}

	static GameObject GameButton(GameObject menu, string name, int index, string game)
	{
		ActivateGame button = Obj(name, menu).AddComponent<ActivateGame>();
		button.indexGame = index;
		button.gameName = game;
		return button.gameObject;
	}
}
