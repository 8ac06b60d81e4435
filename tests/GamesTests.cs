// The games menu and its three games, driven through the player as a person would.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GamesTests
{
	/// <summary>
	/// Paths of the three game clones under ContainerGames. P is the puzzle's own root inside
	/// GameQuindici.
	/// </summary>
	const string O = "ContainerGames/GameAssociazioneOggetti(Clone)/", T = "ContainerGames/GameAssociazioneTessere(Clone)/",
		Q = "ContainerGames/GameQuindici(Clone)/", P = Q + "PuzzleGame/";
	Host host;

	/// <summary>
	/// Each test builds its own host with the given seed. A null button leaves the menu untouched.
	/// </summary>
	void Open(string button, int seed = 0)
	{
		host = new Host(seed: seed);
		host.Load("Games");
		if (button != null) host.Run("click Menu/" + button);
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so null here means hidden or absent.
	/// </summary>
	static GameObject Go(string path) { return GameObject.Find(path); }
	static T1 Get<T1>(string path) { return Go(path).GetComponent<T1>(); }
	static string Text(string path) { return Get<UILabel>(path).text; }
	static string Sprite(string path) { return Get<UISprite>(path).spriteName; }
	/// <summary>
	/// One sprite name per child, in child order. The child argument names a nested object whose
	/// sprite is read instead.
	/// </summary>
	static string[] Sprites(string path, string child = "") { return Go(path).transform.Cast<Transform>().Select(t => Sprite(path + "/" + t.name + child)).ToArray(); }
	static Vector3 Pos(string path) { return Go(path).transform.localPosition; }
	/// <summary>
	/// Positions after tweens are floats, so they are compared within 0.01 units.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

	// solved place of puzzle tile i (slot: 15)
	static Vector3 Cell(int i) { return new Vector3(-100 + i % 4 * 100, 100 - i / 4 * 100, 0); }

	[Fact]
	public void ButtonsOpenGamesAndDisableGameRestoresTheMenu()
	{
		Open("Oggetti");
		// The game opens as a clone under ContainerGames, and the menu button is hidden.
		GameObject game = Go(O.TrimEnd('/'));
		Assert.Null(Go("Menu/Oggetti"));
		Assert.Equal("ContainerGames", game.transform.parent.name);
		Assert.Equal("Completa le associazioni", Text("Header/Title"));
		// DisableGame destroys the clone, hides ContainerGames and brings the menu back.
		host.Run("call Quindici GameCaller DisableGame");
		Assert.False(game);
		Assert.Null(Go("ContainerGames"));
		Assert.NotNull(Go("Menu/Puzzle"));
		host.Run("click Menu/Altro");
		Assert.NotNull(Go("Menu/Oggetti"));
		Assert.Null(Go("ContainerGames"));
		host.Run("click Menu/Puzzle");
		Assert.Equal("Completa il puzzle", Text("Header/Title"));
		Assert.NotNull(Go(Q + "Return"));
	}

	[Fact]
	public void ObjectAssociation()
	{
		Open("Oggetti");
		var ends = new Dictionary<string, float[]> { // image position x y, box w h, box centre x y, image w h
			{ "anfora", new float[] { -120, 40, 60, 80, 5, -5, 70, 90 } },
			{ "elmo", new float[] { 0, 40, 70, 70, 0, 0, 60, 60 } },
			{ "moneta", new float[] { 120, -40, 40, 40, 0, 10, 30, 30 } } };
		string[] cards = Sprites(O + "Drag", "/Image");
		Assert.Equal(ends.Keys.OrderBy(k => k), cards.OrderBy(k => k));
		// Card order varies between runs, so each Hold slot is checked against the entry for the
		// card at the same index under Drag.
		for (int i = 0; i < 3; i++)
		{
			float[] e = ends[cards[i]];
			BoxCollider box = Get<BoxCollider>(O + "Hold/" + i);
			Near(new Vector3(e[0], e[1], 0), Pos(O + "Hold/" + i));
			Near(new Vector3(e[2], e[3], 0), box.size);
			Near(new Vector3(e[4], e[5], 0), box.center);
			Assert.Equal(new[] { (int)e[6], (int)e[7] }, new[] { Get<UISprite>(O + "Hold/" + i + "/Image").width, Get<UISprite>(O + "Hold/" + i + "/Image").height });
		}
		UITexture bg = Get<UITexture>(O + "TargetTexture");
		Assert.Equal("Scavo", bg.mainTexture.name);
		Assert.Equal(new Color(1, 0.8f, 0.4f), bg.color);
		Near(new Vector3(10, 20, 0), Pos(O + "TargetTexture"));
		Assert.Equal(new[] { 400, 300 }, new[] { bg.width, bg.height });
		Near(new Vector3(0, -160, 0), Pos(O + "Victory"));
		Assert.Equal(320, Get<UISprite>(O + "Victory").width);
		Assert.Equal("Porta ogni reperto al suo posto", Text(O + "Victory/Message"));

		// A wrong drop keeps the card, leaves the slot's image empty and keeps Hold/0's button
		// disabled.
		host.Run("drop " + O + "Drag/0 " + O + "Hold/1");
		Assert.NotNull(Go(O + "Drag/0"));
		Assert.Null(Sprite(O + "Hold/1/Image"));
		Assert.False(Get<UIButton>(O + "Hold/0").enabled);
		// The right drop consumes the card, shows it in its slot, enables the slot's button and
		// shows that piece's description.
		host.Run("drop " + O + "Drag/0 " + O + "Hold/0");
		Assert.Null(Go(O + "Drag/0"));
		Assert.Equal(cards[0], Sprite(O + "Hold/0/Image"));
		Assert.True(Get<UIButton>(O + "Hold/0").enabled);
		string first = Text(O + "Victory/Message");
		Assert.Contains(first, new[] { "Anfora per l'olio", "Elmo di bronzo", "Moneta d'argento" });
		host.Run("drop " + O + "Drag/1 " + O + "Hold/1");
		host.Run("drop " + O + "Drag/2 " + O + "Hold/2");
		// After all three drops, the message turns into the green "Complimenti!" text. Clicking a
		// filled slot then shows its description again.
		Assert.StartsWith("Complimenti!", Text(O + "Victory/Message"));
		Assert.Equal(new Color(17 / 255f, 144 / 255f, 17 / 255f), Get<UILabel>(O + "Victory/Message").color);
		host.Run("click " + O + "Hold/0");
		Assert.Equal(first, Text(O + "Victory/Message"));
	}

	[Fact]
	public void TileAssociation()
	{
		Open("Tessere");
		// Tile names pair up: each Hold sprite is "h" plus the suffix of the Drag sprite at the
		// same index.
		string[] drag = Sprites(T + "Drag"), hold = Sprites(T + "Hold");
		Assert.Equal(new[] { "t1", "t2", "t3" }, drag.OrderBy(k => k));
		Assert.Equal(drag.Select(s => "h" + s.Substring(1)), hold);
		Assert.NotNull(Get<CardScript>(T + "Hold/0"));
		// A wrong drop leaves the tile in place. The message reads "Vittoria!" only after the
		// third right drop.
		host.Run("drop " + T + "Drag/0 " + T + "Hold/1");
		Assert.NotNull(Go(T + "Drag/0"));
		for (int i = 0; i < 3; i++)
		{
			Assert.NotEqual("Vittoria!", Text(T + "Victory/Message"));
			host.Run("drop " + T + "Drag/" + i + " " + T + "Hold/" + i);
			Assert.Null(Go(T + "Drag/" + i));
		}
		Assert.Equal("Vittoria!", Text(T + "Victory/Message"));

		host.Run("call Quindici GameCaller DisableGame"); // a background of 400 x 300 with a colour of 0-255 components
		// ActiveGame with game index 1 and another data set opens the tile game directly.
		Go("Quindici").SendMessage("ActiveGame", new SendMessageTransferObject(1, "Anfore"));
		UITexture bg = Get<UITexture>(T + "TargetTexture");
		Assert.Equal("Scavo", bg.mainTexture.name);
		Assert.Equal(new[] { 400, 300 }, new[] { bg.width, bg.height });
		Assert.Equal(new Color(1, 0.8f, 0.4f), bg.color);
	}

	[Fact]
	public void FifteenPuzzle()
	{
		Open("Puzzle"); // seed 0: the first Shuffle draws a new place for every tile
		host.Run("wait 1");
		Texture2D original = (Texture2D)Get<UITexture>(Q + "OriginalImage").mainTexture;
		Assert.Equal(66, original.width); // not a multiple of four: the last two columns are left out
		// Tile i is cut from the 16-pixel cell in column i % 4, with rows counted from the top.
		// Texture rows start at the bottom, so tile 5 starts at x 16, y 32, and its solved place
		// Cell(5) is (0, 0).
		for (int i = 0; i < 15; i++)
		{
			Assert.Equal((i + 1).ToString(), Text(P + i + "/Number"));
			Near(Cell(i), Pos(P + i));
			Texture2D piece = (Texture2D)Get<UITexture>(P + i).mainTexture;
			Assert.Equal(original.GetPixels(i % 4 * 16, 48 - i / 4 * 16, 16, 16), piece.GetPixels(0, 0, 16, 16));
		}
		// Tile 0 is not beside the slot at Cell(15), so its flick counts no move. Tile 14 is
		// beside it and slides into the slot.
		host.Run("flick " + P + "0 10 0");
		Assert.Equal("0", Text(Q + "MovesLabel"));
		host.Run("flick " + P + "14 10 0");
		host.Run("wait 1");
		Assert.Equal("1", Text(Q + "MovesLabel"));
		Near(Cell(15), Pos(P + "14"));
		Near(Cell(14), Pos(P + "Slot"));
		Assert.Equal("00:01", Text(Q + "TimeLabel"));
		Assert.Null(Go(Q + "FinalMessage"));
		// The same flick slides tile 14 back, so the slot's side sets the direction, not the
		// flick's sign. The solved grid shows the final message and stops the clock.
		host.Run("flick " + P + "14 10 0");
		host.Run("wait 1");
		Assert.Equal("2", Text(Q + "MovesLabel"));
		Assert.NotNull(Go(Q + "FinalMessage"));
		string time = Text(Q + "TimeLabel");
		host.Run("wait 2");
		Assert.Equal(time, Text(Q + "TimeLabel"));

		// Shuffle resets moves and time and moves every tile more than a unit from its solved
		// place.
		host.Run("mouseup " + Q + "Shuffle");
		host.Run("wait 1");
		Assert.Equal(new[] { "0", "00:00" }, new[] { Text(Q + "MovesLabel"), Text(Q + "TimeLabel") });
		Assert.Null(Go(Q + "FinalMessage"));
		Assert.All(Enumerable.Range(0, 15), i => Assert.True(Vector3.Distance(Cell(i), Pos(P + i)) > 1));
		for (int k = 0; k < 2; k++) { host.Run("mouseup " + Q + "Shuffle"); host.Run("wait 1"); } // seed 0: the third draw is odd
		// with the slot in place, only an even permutation of the tiles can be slid back
		int[] cell = Enumerable.Range(0, 15).Select(i => Enumerable.Range(0, 15).First(c => Vector3.Distance(Cell(c), Pos(P + i)) < 1)).ToArray();
		// cell[i] is the place where tile i sits. This counts the pairs i < j with cell[i] >
		// cell[j], and that count must be even.
		Assert.Equal(0, Enumerable.Range(0, 15).Sum(i => Enumerable.Range(i + 1, 14 - i).Count(j => cell[i] > cell[j])) % 2);
		// Merge solves the grid. Original and Numbers toggle the full image to alpha 1 and the
		// numbers to alpha 0, and a second press reverses both.
		host.Run("mouseup " + Q + "Merge");
		host.Run("mouseup " + Q + "Original");
		host.Run("mouseup " + Q + "Numbers");
		host.Run("wait 1");
		Assert.All(Enumerable.Range(0, 15), i => Near(Cell(i), Pos(P + i)));
		Assert.Equal(1, Get<UITexture>(Q + "OriginalImage").alpha);
		Assert.Equal(0, Get<UILabel>(P + "7/Number").alpha);
		host.Run("mouseup " + Q + "Original");
		host.Run("mouseup " + Q + "Numbers");
		host.Run("wait 1");
		Assert.Equal(0, Get<UITexture>(Q + "OriginalImage").alpha);
		Assert.Equal(1, Get<UILabel>(P + "7/Number").alpha);
		// Return closes the puzzle and shows the menu.
		host.Run("mouseup " + Q + "Return");
		Assert.Null(Go(Q + "PuzzleGame"));
		Assert.NotNull(Go("Menu/Puzzle"));
	}

	[Fact]
	public void GameRootHidesAndRestoresCallerAndHeader()
	{
		Open(null);
		host.Run("call Quindici GameRoot EndGame @GameAssociazioneOggetti"); // no caller yet: nothing happens
		Assert.NotNull(Go("GameAssociazioneOggetti"));
		// StartGame takes a game index and the calling object. It hides the caller and shows the
		// header and the game; EndGame reverses all three.
		host.Run("call Quindici GameRoot StartGame 0 @Menu");
		Assert.Null(Go("Menu"));
		Assert.NotNull(Go("Header/Title"));
		Assert.NotNull(Go("GameAssociazioneOggetti"));
		host.Run("call Quindici GameRoot EndGame @GameAssociazioneOggetti");
		Assert.NotNull(Go("Menu/Oggetti"));
		Assert.Null(Go("Header"));
		Assert.Null(Go("GameAssociazioneOggetti"));

		foreach (string game in new[] { "GameAssociazioneTessere", "GameQuindici" })
		{
			host.Run("call Quindici GameRoot EndGame @" + game); // hidden, then StartGame shows it again
			Assert.Null(Go(game));
			// Index 1 is the tile game and index 2 is the puzzle.
			host.Run("call Quindici GameRoot StartGame " + (game == "GameQuindici" ? 2 : 1) + " @Menu");
			Assert.Null(Go("Menu"));
			Assert.NotNull(Go("Header/Title"));
			Assert.NotNull(Go(game));
			host.Run("call Quindici GameRoot EndGame @" + game);
			Assert.NotNull(Go("Menu/Oggetti"));
			Assert.Null(Go(game));
		}
	}

	// Rules

	[Theory, InlineData("Oggetti", O, "Complimenti!"), InlineData("Tessere", T, "Vittoria!")]
	public void VictoryNeedsEveryPiece(string button, string game, string win)
	{
		Open(button);
		// Piece 2 twice plus piece 0 does not win: each piece counts once, and all three are
		// needed. The message may be unset, hence the empty fallback.
		foreach (int item in new[] { 2, 2, 0 })
		{
			Go(game.TrimEnd('/')).SendMessage("VerifyVictory", item);
			Assert.DoesNotContain(win, Text(game + "Victory/Message") ?? "");
		}
		Go(game.TrimEnd('/')).SendMessage("VerifyVictory", 1);
		Assert.StartsWith(win, Text(game + "Victory/Message"));
	}

	[Fact]
	public void XmlWithoutOptionalElements()
	{
		Open(null);
		// The "Colori" data leave out optional elements. The result is no texture, a blue 300 x
		// 200 background, the Victory box at the origin with no message, and a hold slot with no
		// position or image size. Two cards result.
		Go("Quindici").SendMessage("ActiveGame", new SendMessageTransferObject(0, "Colori"));
		UITexture bg = Get<UITexture>(O + "TargetTexture");
		Assert.Null(bg.mainTexture);
		Assert.Equal(new Color(0, 0, 1), bg.color);
		Assert.Equal(new[] { 300, 200 }, new[] { bg.width, bg.height });
		Near(Vector3.zero, Pos(O + "Victory"));
		Assert.True(string.IsNullOrEmpty(Text(O + "Victory/Message")));
		Near(Vector3.zero, Pos(O + "Hold/1"));
		Assert.Equal(0, Get<UISprite>(O + "Hold/1/Image").width);
		Assert.Equal(2, Go(O + "Drag").transform.childCount);

		host.Run("call Quindici GameCaller DisableGame");
		host.Run("click Menu/Tessere");
		bg = Get<UITexture>(T + "TargetTexture");
		Assert.Null(bg.mainTexture);
		Assert.Equal(Color.white, bg.color);
		Near(new Vector3(0, -120, 0), Pos(T + "Victory"));
		Assert.Equal(new[] { 200, 60 }, new[] { Get<UISprite>(T + "Victory").width, Get<UISprite>(T + "Victory").height });

		foreach (int game in new[] { 0, 1 }) // no background element
		{
			host.Run("call Quindici GameCaller DisableGame");
			// With no background element each game still builds, with one card.
			Go("Quindici").SendMessage("ActiveGame", new SendMessageTransferObject(game, "Frammenti"));
			Assert.Equal(1, Go((game == 0 ? O : T) + "Drag").transform.childCount);
		}
	}

	[Fact]
	public void PuzzleMovesOnlyATileNextToTheSlot()
	{
		Open("Puzzle");
		host.Run("wait 1");
		// Tiles 10, 13 and 0 are not beside the slot at Cell(15), so none of them moves.
		foreach (int far in new[] { 10, 13, 0 }) host.Run("flick " + P + far + " 10 0");
		host.Run("flick " + P + "11 0 10"); // only the flick's x counts
		Assert.Equal("0", Text(Q + "MovesLabel"));
		// Tile 11 sits at Cell(11), right above the slot. The second flick arrives while it is
		// still sliding and is ignored.
		host.Run("flick " + P + "11 10 0");
		host.Run("flick " + P + "11 10 0"); // still sliding, off the grid
		Assert.Equal("1", Text(Q + "MovesLabel"));
		host.Run("wait 1");
		Near(Cell(15), Pos(P + "11"));
		Near(Cell(11), Pos(P + "Slot"));
	}

	[Fact]
	public void PuzzleWinsWithinThreeUnitsOnlyAfterTheFirstMove()
	{
		Open("Puzzle");
		host.Run("wait 1");
		Assert.Null(Go(Q + "FinalMessage"));
		// Calling PieceMoveFirstTime directly starts the win checks on a solved grid.
		host.Run("call " + P.TrimEnd('/') + " PuzzleRootScript2D PieceMoveFirstTime");
		Assert.NotNull(Go(Q + "FinalMessage"));
		// Tile 5's solved place is (0, 0). Placed 2.9 away it still counts as in place; placed 3
		// away it does not.
		host.Run("set " + P + "5 Transform localPosition 2.9,0,0");
		host.Run("wait 0.02");
		Assert.NotNull(Go(Q + "FinalMessage"));
		host.Run("set " + P + "5 Transform localPosition 0,-3,0");
		host.Run("wait 0.02");
		Assert.Null(Go(Q + "FinalMessage"));
	}
}
