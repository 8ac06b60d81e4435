/*
 * Opens episode ep1 the way a user would: from the sceneLoader menu, through its Coverflow, then a
 * flick on the preview. The tests then drive the story with flicks and clicks. They check what
 * NavigationViewScena shows (title, description, voice clip and overlay button) and the x
 * positions of the page levels. Open is static so another test class can reach the same state.
 * Flick always waits out the page spring so the next flick is not swallowed. Two tests skip the
 * scene and build a PageScrollView or a frame container directly to check their index rules.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The episode story: ep1 opened from the menu by a flick on its preview, driven with the player's commands.
[Collection("Engine")]
public class EpisodeTests
{
	const string Frame1 = "Story/Pages/01/01/01";
	/// <summary>
	/// One host per test instance, so each test that calls Open loads the scenes afresh.
	/// </summary>
	readonly Host host = new Host();

	void Open() { Open(host); }

	// Also reaches the episode for MatrixTests.
	internal static void Open(Host host)
	{
		host.Load("sceneLoader");
		// Open runs in steps, and each wait lets the previous click or flick finish before the
		// next one.
		host.Run("wait 0.5");
		host.Run("click UI Root/Coverflow/Views/01");
		host.Run("wait 0.5");
		host.Run("flick UI Root/preview1 -300 0");
		host.Run("wait 4"); // the bundle loads, Episode is built, the story takes flicks after 1 s
	}

	// A flick on the story, then time for the page spring (1.5 s) that holds further flicks back.
	void Flick(int dx, int dy)
	{
		host.Run("flick UI Root/Story/Pages " + dx + " " + dy);
		host.Run("wait 1.6");
	}

	static GameObject Obj(string path) { return Ui.Obj(path); }

	/// <summary>
	/// Looked up again on each use, so it follows whatever NavigationView is current.
	/// </summary>
	static NavigationViewScena Nav { get { return Obj("NavigationView").GetComponent<NavigationViewScena>(); } }
	static string Title { get { return Nav.title.text; } }
	static string Description { get { return Nav.description.GetComponent<UILabel>().text; } }
	static AudioSource Voice { get { return Nav.GetComponent<AudioSource>(); } }
	static bool OverlayButton { get { return Obj("NavigationView/OverlayButton").GetComponent<UIWidget>().enabled; } }
	static int X(string path) { return Px(Obj(path)); }
	/// <summary>
	/// Rounded, so positions compare as whole pixels such as -1280.
	/// </summary>
	static int Px(GameObject g) { return Mathf.RoundToInt(g.transform.localPosition.x); }

	static UITexture Texture(string path) { return Obj(path).GetComponent<UITexture>(); }

	[Fact]
	public void EpisodeOpensOnTheFirstStep()
	{
		Open();
		Assert.Equal("Episode", Engine.LoadedScene);
		Assert.Equal("ep1", ObjectManager.Get().assetBundle.name);
		Assert.Equal("scavo1", Texture(Frame1).mainTexture.name);
		// The first level's frame is drawn at depth 2, over the second level's at depth 1.
		Assert.Equal(2, Texture(Frame1).depth);
		Assert.Equal("terreno", Texture("Story/Pages/02/01/01").mainTexture.name);
		Assert.Equal(1, Texture("Story/Pages/02/01/01").depth);
		Assert.False(Obj("Story/Pages/01/01/02").activeSelf); // the Corner's next frame waits
		Assert.Equal("Il campo di scavo", Title);
		Assert.Equal("Gli archeologi tracciano i quadrati dello scavo.", Description);
		Assert.True(Nav.soundButton.activeSelf);
		Assert.False(OverlayButton);
		Assert.Equal("voce1", Voice.clip.name);
		// The scene dump reports the voice as playing, not just assigned.
		Assert.Contains("NavigationView playing:voce1", host.Run("show UI Root"));
	}

	[Fact]
	public void FlicksStepThroughContainersThenPages()
	{
		Open();
		Flick(-300, 0); // the Corner brings its second frame in; the page stays, the other layer moves on
		Assert.True(Obj("Story/Pages/01/01/02").activeSelf);
		Assert.Equal(0, X("Story/Pages/01/01/02"));
		Assert.Equal(0, X("Story/Pages/01"));
		// The second level is one screen width (1280) ahead, while the first level stays in place
		// for the Corner's frame.
		Assert.Equal(-1280, X("Story/Pages/02"));
		Assert.Equal("I primi strati", Title);
		Assert.True(OverlayButton);
		Assert.Equal("strati", Obj("NavigationView/Overlay").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("voce2", Voice.clip.name);

		host.Run("click UI Root/NavigationView/OverlayButton");
		// The overlay opened by its button closes on the next left flick.
		Assert.True(Nav.overlay.Active);
		Flick(-300, 0); // NavMachine.swipeLeft hides the overlay
		Assert.False(Nav.overlay.Active);
		Assert.Equal("Il muro", Title);
		Assert.False(OverlayButton);
		Assert.False(Voice.isPlaying); // no Sound: the step is silent, voce2 is not replayed

		host.Run("wait 2"); // sleep 2: SwipeTime moves on; the Corner is at its end, so the page moves to the Fade
		Assert.Null(Title);
		Assert.Null(Description);
		Assert.False(Nav.soundButton.activeSelf);
		// The first level has moved one cell of 1280, to the Fade's page.
		Assert.Equal(-1280, X("Story/Pages/01"));

		Flick(0, -300); // vertical: the Fade has no vertical frames, frame and step stay
		Assert.False(Obj("Story/Pages/01/02/02").activeSelf);
		Assert.True(Obj("Story/Pages/01/02/01").activeSelf);
		Assert.Null(Title);

		Flick(-300, 0);
		Assert.Equal("La villa", Title);
		Assert.Equal("voce3", Voice.clip.name);
		Flick(-300, 0);
		Assert.Equal("Il restauro", Title);
		// Two cells on, at -2560.
		Assert.Equal(-2560, X("Story/Pages/01"));
		Flick(-300, 0); // the last step stays put
		Assert.Equal("Il restauro", Title);
		Assert.Equal(-2560, X("Story/Pages/01"));

		// A right flick goes back one step and one cell, and the Fade's second frame is shown
		// again.
		Flick(300, 0);
		Assert.Equal("La villa", Title);
		Assert.Equal(-1280, X("Story/Pages/01"));
		Assert.True(Obj("Story/Pages/01/02/02").activeSelf);
	}

	[Fact]
	public void MainLevelWithCullingTakesFlicksAgainAfterAStepBack()
	{
		Open();
		// Culling is on for both levels. Two steps forward and two back must still pass through
		// the same titles.
		foreach (string level in new[] { "01", "02" }) Obj("Story/Pages/" + level).GetComponent<PageScrollView>().occlusionCulling = true;
		Flick(-300, 0);
		Flick(-300, 0);
		Assert.Equal("Il muro", Title);
		Flick(300, 0);
		Assert.Equal("I primi strati", Title);
		Flick(300, 0);
		Assert.Equal("Il campo di scavo", Title);
	}

	[Fact]
	public void IconPointBuildsItsViewOncePushesItAndTurnsRed()
	{
		Open();
		host.Run("click UI Root/" + Frame1 + "/Anfora");
		// The click builds the point's view under Points, hides the story pages and marks the icon
		// red.
		GameObject view = Obj("Points/Anfora");
		Assert.True(view.activeSelf);
		Assert.False(Obj("Story/Pages").activeSelf);
		Assert.Equal(Color.red, Obj(Frame1 + "/Anfora/Icon").GetComponent<UISprite>().color);
		host.Run("wait 0.5");
		Assert.Equal("L'anfora", Title);
		Assert.Equal("anfora1", Texture("Points/Anfora/Pages/01/01/01").mainTexture.name);

		// Pop hides the view and restores the story title.
		host.Run("call UI Root/NavigationView NavigationViewScena Pop");
		host.Run("wait 0.5");
		Assert.False(view.activeSelf);
		Assert.Equal("Il campo di scavo", Title);

		host.Run("click UI Root/" + Frame1 + "/Anfora");
		host.Run("wait 0.5");
		// The second click reuses the view built before: Points still has one child, the same
		// object, shown again.
		Assert.Equal(1, Obj("Points").transform.childCount);
		Assert.Same(view, Obj("Points/Anfora"));
		Assert.True(view.activeSelf);
		Assert.Equal("L'anfora", Title);
	}

	[Fact]
	public void ComicsBubbleShowsWhenTappedAndHidesOnItsClick()
	{
		Open();
		GameObject bubble = Obj(Frame1 + "/Archeologo/comicspoint");
		Assert.False(bubble.activeSelf);
		// This point has no PointButton, so a click opens its bubble in place instead of a view
		// under Points.
		Assert.Null(Obj(Frame1 + "/Archeologo").GetComponent<PointButton>());
		host.Run("click UI Root/" + Frame1 + "/Archeologo");
		host.Run("wait 0.5");
		Assert.True(bubble.activeSelf);
		Assert.Equal(Vector3.one, bubble.transform.localScale);
		Assert.Equal("Qui sotto c'è un pavimento!", bubble.GetComponent<CComicsPoint>().label.text);
		Assert.Equal(0, Obj("Points").transform.childCount);

		host.Run("click UI Root/" + Frame1 + "/Archeologo/comicspoint");
		host.Run("wait 0.5");
		Assert.False(bubble.activeSelf);
	}

	[Fact]
	public void BackReturnsToTheStoryThenHome()
	{
		Open();
		AssetBundle bundle = ObjectManager.Get().assetBundle;
		host.Run("click UI Root/" + Frame1 + "/Anfora");
		host.Run("wait 0.5");
		host.Run("click UI Root/NavigationView/Back");
		Assert.True(Obj("Story/Pages").activeSelf);
		Assert.Equal("Il campo di scavo", Title);
		host.Run("wait 0.5");
		// Pop from the story itself leaves the episode. The sceneLoader scene is back, and the
		// episode's bundle has been destroyed, which makes the Unity object compare as false.
		host.Run("call UI Root/NavigationView NavigationViewScena Pop");
		Assert.Equal("sceneLoader", Engine.LoadedScene);
		Assert.False(bundle);
	}

	[Fact]
	public void PageIndexStaysInBoundsAndFactorsScaleTheStep()
	{
		GameObject panel = new GameObject("Panel");
		panel.AddComponent<UIPanel>(); // 1280 wide: the cell width
		GameObject grid = new GameObject("Grid");
		grid.transform.parent = panel.transform;
		PageScrollView page = grid.AddComponent<PageScrollView>();
		for (int i = 0; i < 4; i++) new GameObject(i.ToString()).transform.parent = grid.transform;
		// Seven steps spread over four children.
		page.setNumberElements(7);
		host.Run("wait 0.1");
		Assert.Equal(0.5f, page.factor_movement); // (4 children - 1) / (7 steps - 1)

		page.factors = new float[] { 0, 2 }; // leaving index 1: two cells
		// From index 0 the step is the default half cell, giving -640. Leaving index 1, factor 2
		// moves 2 x 1280, to -3200. Index 2 has no factor, so it moves 640, to -3840.
		int[] xs = { -640, -3200, -3840 };
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i + 1, page.NextPage());
			host.Run("wait 1.6");
			Assert.Equal(xs[i], Px(grid));
		}
		// Fewer elements clamp the index: 3 is now the largest, and four PreviousPage calls stop
		// at 0.
		page.setNumberElements(4);
		Assert.Equal(3, page.NextPage()); // n - 1 at most
		host.Run("wait 1.6");
		for (int i = 0; i < 4; i++) { page.PreviousPage(); host.Run("wait 1.6"); }
		Assert.Equal(0, page.currentScrolledElements); // 0 at least

		page.NextPage();
		host.Run("wait 1.6");
		panel.GetComponent<UIPanel>().size = new Vector2(1000, 720); // narrower while on index 1, at -640
		host.Run("wait 0.1");
		page.NextPage();
		host.Run("wait 1.6");
		Assert.Equal(-2640, Px(grid)); // two cells of 1000 on
	}

	[Theory]
	[InlineData("Corner")]
	[InlineData("Fade")]
	public void ContainerEndsReturnFalseSoThePageMovesOn(string animation)
	{
		// Two frames give a container with one step forward and one step back.
		List<Frame> frames = new List<Frame> { new Frame { Img = new Image() }, new Frame { Img = new Image() } };
		GameObject parent = new GameObject("Level");
		BaseContainerAnimation c = new BFrameContainer(new FrameContainer { Animation = animation, Frames = frames })
			.CreatePrefab(parent, "01").GetComponent<BaseContainerAnimation>();
		host.Run("wait 0.1");
		Assert.False(c.PlayReverse()); // first frame
		Assert.True(c.PlayForward());
		// The forward step runs for about a second, and IsPlaying turns false once it is done.
		Assert.True(c.IsPlaying());
		host.Run("wait 1.1");
		Assert.False(c.IsPlaying());
		Assert.False(c.PlayForward()); // last frame
		Assert.True(c.PlayReverse());
	}

	[Fact]
	public void FlickQuadrantsPickNextPrevOrVertical()
	{
		Open();
		GameObject second = Obj("Story/Pages/01/01/02");
		// per round: next, prev, next_vertical, prev_vertical (the Corner has no vertical frames: title and frame stay)
		int[][] rounds = { new[] { -300, 100, 300, -100, 100, -300, -100, 300 }, new[] { -300, -100, 300, 100, -100, -300, 100, 300 } };
		// A flick is horizontal when |x| is larger, with negative x meaning next. It is vertical
		// when |y| is larger, with negative y meaning next_vertical. The two rounds flip the sign
		// of the smaller component to show that it does not matter.
		foreach (int[] v in rounds)
		{
			Flick(v[0], v[1]);
			Assert.Equal("I primi strati", Title);
			Flick(v[2], v[3]);
			Assert.Equal("Il campo di scavo", Title);
			Assert.False(second.activeSelf);
			Flick(v[4], v[5]);
			Assert.False(second.activeSelf);
			Assert.Equal("Il campo di scavo", Title);
			Flick(v[6], v[7]);
			Assert.False(second.activeSelf);
			Assert.Equal("Il campo di scavo", Title);
		}
	}
}
