/*
 * Drives the card matrix of the first episode with the host's text commands and checks what it
 * shows: the card counter, arrow and marker colours, scroll bar, edge hints, narration clip, the
 * layout of each card type, the flip card and the video card. Each test calls Open first, which
 * opens the episode and clicks the story's point. The static helpers look objects up by path on
 * every read, so they always see the live scene. Moving flicks go through Flick, which waits out
 * the 1.5 s spring. Bare flick commands, with no wait, are kept for edge cases, where the hint is
 * read at once.
 */
using UnityEngine;
using Xunit;

// The card matrix: ep1's point "Pianta" (rows of 3, 4 and 1 cards), opened from the story's icon point.
[Collection("Engine")]
public class MatrixTests
{
	/// <summary>
	/// Host commands take this full path, while Obj builds paths relative to "Points/Pianta", so
	/// both must name the same object.
	/// </summary>
	const string M = "UI Root/Points/Pianta";
	/// <summary>
	/// xUnit makes a new class instance for each test, so each test gets its own Host.
	/// </summary>
	readonly Host host = new Host();

	void Open()
	{
		// The episode must be open before the point's icon under the story's first page can be
		// clicked; the 0.5 s wait lets the matrix come up before any assert.
		EpisodeTests.Open(host);
		host.Run("click UI Root/Story/Pages/01/01/01/Pianta");
		host.Run("wait 0.5");
	}

	// A flick on the matrix, then time for the spring (1.5 s) that holds further moves back.
	void Flick(int dx, int dy)
	{
		host.Run("flick " + M + " " + dx + " " + dy);
		// 1.6 s is just past the 1.5 s spring; a shorter wait would let the next flick be held
		// back and leave the card unchanged.
		host.Run("wait 1.6");
	}

	/// <summary>
	/// An empty path returns the matrix root itself, e.g. Obj("") looks up "Points/Pianta" and
	/// Obj("ScrollBar") looks up "Points/Pianta/ScrollBar", with no trailing slash.
	/// </summary>
	static GameObject Obj(string path) { return Ui.Obj("Points/Pianta" + (path == "" ? "" : "/" + path)); }

	/// <summary>
	/// transform.Find also finds inactive children, unlike GameObject.Find, so the navigation view
	/// is reached through UI Root.
	/// </summary>
	static NavigationViewScena Nav { get { return GameObject.Find("UI Root").transform.Find("NavigationView").GetComponent<NavigationViewScena>(); } }
	static AudioSource Voice { get { return Nav.GetComponent<AudioSource>(); } }
	static string Number { get { return Obj("CardNumber/Number").GetComponent<UILabel>().text; } }
	/// <summary>
	/// White marks a side with no card to move to, red one that has a card: at "1 / 3" Left is
	/// white, and at "3 / 3" Right is.
	/// </summary>
	static Color Arrow(string side) { return Obj("CardNumber/" + side).GetComponent<UISprite>().color; }
	static UIScrollBar Bar { get { return Obj("ScrollBar").GetComponent<UIScrollBar>(); } }
	/// <summary>
	/// The current row's marker is red, every other one grey.
	/// </summary>
	static Color Marker(int row) { return Obj("Markers/Slider/" + row).GetComponent<UISprite>().color; }
	/// <summary>
	/// True while that side's alpha tween runs, which is how a flick past the first or last card or
	/// row shows.
	/// </summary>
	static bool Hint(string side) { return Obj("Hints/" + side).GetComponent<TweenAlpha>().enabled; }
	/// <summary>
	/// Zero-based index of the row's current card; rows are named "01", "02", "03".
	/// </summary>
	static int Card(string row) { return Obj("Rows/" + row).GetComponent<PageScrollView>().getIndex(); }
	static UIWidget W(string path) { return Obj("Rows/" + path).GetComponent<UIWidget>(); }
	static Vector3 P(string path) { return Obj("Rows/" + path).transform.localPosition; }
	/// <summary>
	/// False when the source is stopped, even if it holds the named clip.
	/// </summary>
	static bool Playing(string clip) { return Voice.isPlaying && Voice.clip.name == clip; }

	[Fact]
	public void MatrixOpensOnRowOneCardOne()
	{
		Open();
		Assert.True(Obj("").activeInHierarchy);
		Assert.Equal("La pianta della villa", Nav.title.text);
		Assert.Equal("1 / 3", Number);
		Assert.Equal(Color.white, Arrow("Left"));
		Assert.Equal(Color.red, Arrow("Right"));
		Assert.Equal(0f, Bar.value);
		// Three cards give a bar one third long that starts at 0.
		Assert.Equal(1 / 3f, Bar.barSize);
		Assert.Equal(Color.red, Marker(0));
		Assert.Equal(Color.grey, Marker(1));
		Assert.True(Playing("pianta_voce1"));
	}

	[Fact]
	public void FlicksAndArrowsStepThroughCards()
	{
		Open();
		// The horizontal component dominates and is negative, so this goes to the next card; the
		// bar value is index over last index, 1 / 2 = 0.5.
		Flick(-300, 20);
		Assert.Equal(1, Card("01"));
		Assert.Equal("2 / 3", Number);
		Assert.Equal(Color.red, Arrow("Left"));
		Assert.Equal(0.5f, Bar.value);
		Assert.True(Playing("pianta_voce2"));

		// The arrow method makes the same move a flick does, and also needs the spring's wait.
		host.Run("call " + M + " ControllerSwipeMatrice ArrowNextCard");
		host.Run("wait 1.6");
		Assert.Equal("3 / 3", Number);
		Assert.Equal(Color.white, Arrow("Right"));
		Assert.Equal(1f, Bar.value);
		Assert.False(Voice.isPlaying); // the video card has no narration

		// A flick from the last card moves nothing: only the right hint plays, and both index and
		// bar stay at the end.
		host.Run("flick " + M + " -300 0");
		Assert.True(Hint("Right"));
		Assert.False(Hint("Left") || Hint("Up") || Hint("Down"));
		Assert.Equal(2, Card("01"));
		Assert.Equal(1f, Bar.value);
		// Lets the hint and spring pass so the arrow call below is not held back.
		host.Run("wait 1.6");

		host.Run("call " + M + " ControllerSwipeMatrice ArrowPreviousCard");
		host.Run("wait 1.6");
		Flick(300, 0);
		Assert.Equal("1 / 3", Number);
		Assert.Equal(0f, Bar.value);
		Assert.True(Playing("pianta_voce1"));
		// The mirror case at the first card: a rightward flick only plays the left hint.
		host.Run("flick " + M + " 300 0");
		Assert.True(Hint("Left"));
		Assert.Equal(0, Card("01"));
		Assert.Equal(0f, Bar.value);
	}

	[Fact]
	public void FlicksUpAndDownChangeRows()
	{
		Open();
		// Rows move 720 units per row, so row 2 sits at y 720 and row 3 at 1440.
		Flick(0, 300);
		Assert.Equal(720, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
		Assert.Equal(Color.grey, Marker(0));
		Assert.Equal(Color.red, Marker(1));
		Assert.Equal("1 / 4", Number);
		// Row 2 has four cards, so the bar is a quarter long.
		Assert.Equal(0.25f, Bar.barSize);
		Flick(-300, 0); // the flip card, whose indexRowDown 1 fits the next row of one card
		Flick(0, 300);
		Assert.Equal(1440, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
		Assert.Equal("1 / 1", Number);
		// No row lies past row 3, so this bare flick only plays the Down hint.
		host.Run("flick " + M + " 0 300");
		Assert.True(Hint("Down"));

		host.Run("wait 1.6");
		Flick(0, -300);
		Flick(-300, 0); // the flip card, set to open the row above on its card 3
		// indexRowUp counts from 1: 3 opens card index 2, shown as "3 / 3"; the value is set at
		// run time, before the flick reads it.
		Obj("Rows/02/02").GetComponent<Card>().indexRowUp = 3;
		Flick(0, -300);
		Assert.Equal(0, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
		Assert.Equal(2, Card("01"));
		// The target card of the row above is active after the move.
		Assert.True(Obj("Rows/01/03").activeSelf);
		Assert.Equal("3 / 3", Number);
		Assert.Equal(Color.red, Marker(0));
		host.Run("flick " + M + " 0 -300");
		Assert.True(Hint("Up"));

		host.Run("wait 1.6");
		// Clicking a marker jumps straight to that row, however far, and deactivates every other
		// row.
		host.Run("click " + M + "/Markers/Slider/2"); // two rows down in one click
		host.Run("wait 1.6");
		Assert.Equal(1440, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
		Assert.Equal(Color.grey, Marker(1));
		Assert.Equal(Color.red, Marker(2));
		Assert.Equal("1 / 1", Number);
		Assert.True(Obj("Rows/03").activeSelf && !Obj("Rows/02").activeSelf && !Obj("Rows/01").activeSelf);
		host.Run("click " + M + "/Markers/Slider/1");
		host.Run("wait 1.6");
		Assert.Equal(Color.red, Marker(1));
		// indexRowUp 1 gives index 0, so row 2 opens on its first card whatever card it was left
		// on.
		Assert.Equal(0, Card("02")); // the card of row 3 has indexRowUp 1
		Assert.Equal("1 / 4", Number);
	}

	[Fact]
	public void EachTypeAnchorLaysOutImageAndText()
	{
		Open();
		// FullImage: the whole card (1200 x 640) within the 95 margin
		Assert.Equal(Vector3.zero, P("01/01/Texture"));
		// 1200 - 2 × 95 = 1010 wide and 640 - 2 × 95 = 450 high, centred on the card.
		Assert.Equal(1010, W("01/01/Texture").width);
		Assert.Equal(450, W("01/01/Texture").height);
		// RightTextLeftImage, LeftTextRightImage: halves
		Assert.Equal(-300, Mathf.RoundToInt(P("01/02/Texture").x));
		Assert.Equal(300, Mathf.RoundToInt(P("01/02/Label").x));
		Assert.Equal(NGUIText.Alignment.Left, Obj("Rows/01/02/Label").GetComponent<UILabel>().alignment);
		// LeftTextRightImage mirrors those positions.
		Assert.Equal(300, Mathf.RoundToInt(P("02/01/Texture").x));
		Assert.Equal(-300, Mathf.RoundToInt(P("02/01/Label").x));
		// FullText: the text alone on the whole card
		Assert.Null(Obj("Rows/02/03/Texture"));
		Assert.Equal(Vector3.zero, P("02/03/Label"));
		Assert.Equal(1010, W("02/03/Label").width);

		// Down to row 2, then three cards on, to its fourth card (index 3).
		Flick(0, 300);
		Flick(-300, 0);
		Flick(-300, 0);
		Flick(-300, 0);
		// The caption is a UILabel; the casts below rely on that.
		UIWidget img = W("02/04/Texture"), caption = W("02/04/Caption");
		Assert.Equal("Il mosaico del triclinio", ((UILabel)caption).text);
		Assert.Equal(NGUIText.Alignment.Center, ((UILabel)caption).alignment);
		Assert.True(P("02/04/Caption").y < P("02/04/Texture").y);
		// Image bottom edge (centre y minus half height) minus caption top edge (centre y plus
		// half height) must be exactly 5, the gap under the image.
		Assert.Equal(5f, P("02/04/Texture").y - img.height / 2f - (P("02/04/Caption").y + caption.height / 2f));
	}

	[Fact]
	public void ClickFlipsTheFlipCardAndBack()
	{
		Open();
		Flick(0, 300);
		Flick(-300, 0);
		GameObject flip = Obj("Rows/02/02"), front = Obj("Rows/02/02/Front"), back = Obj("Rows/02/02/Back");
		Assert.True(front.activeSelf && !back.activeSelf);
		// The front's own sprite is disabled while the front is shown.
		Assert.False(Obj("Rows/02/02/Front/Front").GetComponent<UISprite>().enabled);

		host.Run("click " + M + "/Rows/02/02");
		// At 0.3 s the rotation tween runs but has not passed 90°, so the front is still the side
		// shown.
		host.Run("wait 0.3");
		Assert.True(flip.GetComponent<TweenRotation>().enabled);
		Assert.True(front.activeSelf && !back.activeSelf);
		host.Run("wait 0.4"); // past 90°
		Assert.True(!front.activeSelf && back.activeSelf);
		host.Run("wait 0.5");
		// By 1.2 s after the click the card rests at 180°.
		Assert.Equal(180, Mathf.RoundToInt(flip.transform.localRotation.eulerAngles.y));
		Assert.Equal("Il cane del mosaico avvisava: attenti al cane!", Obj("Rows/02/02/Back/Back/Label").GetComponent<UILabel>().text);

		// A second click turns it back to 0° and the front within 1.1 s.
		host.Run("click " + M + "/Rows/02/02");
		host.Run("wait 1.1");
		Assert.True(front.activeSelf && !back.activeSelf);
		Assert.Equal(0, Mathf.RoundToInt(flip.transform.localRotation.eulerAngles.y));
	}

	[Fact]
	public void VideoCardPlaysStopsAndClosesFullScreen()
	{
		Open();
		// Two flicks reach the third card of row 1, the video card.
		Flick(-300, 0);
		Flick(-300, 0);
		string play = M + "/Rows/01/03/VIDEO/Play";
		GameObject button = Obj("Rows/01/03/VIDEO/Play");
		Assert.Equal("scavo.ogv", button.GetComponent<VideoStreamingDesktop>().url);
		UISprite icon = button.GetComponent<UISprite>();
		Assert.Equal("play", icon.spriteName);

		host.Run("click " + play);
		host.Run("wait 0.1");
		// The cast throws unless the preview's texture is a MovieTexture.
		MovieTexture movie = (MovieTexture)Obj("Rows/01/03/VIDEO/Preview").GetComponent<UITexture>().mainTexture;
		Assert.Equal("scavo", movie.name);
		// The button's own AudioSource plays alongside the movie.
		Assert.True(movie.isPlaying && button.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("pause", icon.spriteName);
		// A second click pauses: the movie stops and the icon goes back to "play".
		host.Run("click " + play);
		Assert.False(movie.isPlaying);
		Assert.Equal("play", icon.spriteName);
		host.Run("click " + play);
		movie.Stop(); // the movie ends by itself
		// Once the movie has stopped, the icon shows "play" again and its audio has stopped.
		host.Run("wait 0.1");
		Assert.Equal("play", icon.spriteName);
		Assert.False(button.GetComponent<AudioSource>().isPlaying);

		// a full-screen view as the scene designer places it, over the matrix
		AudioSource background = GameObject.Find("UI Root").GetComponent<AudioSource>();
		// A clip is set on the background source so its playback can be checked after the view
		// closes.
		background.clip = ObjectManager.Get().assetBundle.Load("voce3") as AudioClip;
		host.Run("new UI Root/Points/Full");
		host.Run("add UI Root/Points/Full VideoFullScreenDesktop");
		host.Run("add UI Root/Points/Full Close");
		host.Run("set UI Root/Points/Full Close videoFull @UI Root/Points/Full");
		// The movie is handed over directly; the command set has no way to set a texture.
		GameObject.Find("Full").GetComponent<VideoFullScreenDesktop>().movieTexture = movie;
		// A disabling push hides the matrix beneath the full-screen view.
		host.Run("call UI Root/NavigationView NavigationViewScena PushDisableView @UI Root/Points/Full");
		host.Run("wait 1");
		movie.Play();
		Assert.False(Obj("").activeSelf);
		// One click stops the movie, hides the view, shows the matrix again and resumes the
		// background.
		host.Run("click UI Root/Points/Full");
		Assert.False(movie.isPlaying);
		Assert.False(GameObject.Find("UI Root").transform.Find("Points/Full").gameObject.activeSelf);
		Assert.True(Obj("").activeSelf);
		Assert.True(background.isPlaying);
	}

	[Fact]
	public void LeavingClearsTheCardClipAndComingBackResets()
	{
		Open();
		Flick(0, 300);
		Flick(-300, 0);
		// Pop leaves the point and goes back to the story.
		host.Run("call UI Root/NavigationView NavigationViewScena Pop");
		host.Run("wait 1");
		Assert.False(Obj("").activeSelf);
		Assert.True(Playing("voce1")); // the story's narration again

		// Coming back resets the matrix to row 1, card 1, with row 2 back on its first card.
		host.Run("click UI Root/Story/Pages/01/01/01/Pianta");
		host.Run("wait 0.5");
		Assert.Equal(0, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
		Assert.True(Obj("Rows/01").activeSelf && !Obj("Rows/02").activeSelf);
		Assert.Equal(0, Card("01"));
		Assert.Equal(0, Card("02"));
		Assert.Equal("1 / 3", Number);
		Assert.Equal(Color.red, Marker(0));
		Assert.Equal(Color.grey, Marker(1));
		Assert.True(Playing("pianta_voce1"));
	}

	// From row 1, card 2: the larger component decides (left: next card, right: previous card, up: next row,
	// down: previous row, which at row 1 only plays the upper hint).
	[Theory]
	[InlineData(-50, 20, "next")]
	[InlineData(-50, -20, "next")]
	[InlineData(50, -20, "prev")]
	[InlineData(50, 20, "prev")]
	[InlineData(-20, 50, "down")]
	[InlineData(20, 50, "down")]
	[InlineData(0, 100, "down")]
	[InlineData(10, -80, "up")]
	[InlineData(-20, -50, "up")]
	public void FlickQuadrantsPickTheMove(int dx, int dy, string move)
	{
		// Starting from card 2 gives every direction a move: a card each side, a row below, none
		// above.
		Open();
		Flick(-300, 0);
		// Worked: (-50, 20) has the larger horizontal part and it is negative, so next card, index
		// 2; (-20, 50) has the larger vertical part and it is positive, so next row, marker 1 red,
		// card unchanged.
		host.Run("flick " + M + " " + dx + " " + dy);
		// Only a move that fails at row 1 plays the Up hint, and it is read before the wait.
		Assert.Equal(move == "up", Hint("Up"));
		host.Run("wait 1.6");
		Assert.Equal(move == "down" ? Color.red : Color.grey, Marker(1));
		Assert.Equal(move == "next" ? 2 : move == "prev" ? 0 : 1, Card("01"));
	}

	[Fact]
	public void ResetScrollBarWithOneCardGivesAFullBarAtZero()
	{
		Open();
		// Children 3, 2 and 1 are destroyed high to low so each index is still valid, leaving row
		// 2 with one card; DestroyImmediate removes them before the flick.
		for (int i = 3; i > 0; i--) Object.DestroyImmediate(Obj("Rows/02").transform.GetChild(i).gameObject);
		Flick(0, 300);
		// One card: a single step, value 0, a full bar, and both arrows white.
		Assert.Equal(1, Bar.numberOfSteps);
		Assert.Equal(0f, Bar.value);
		Assert.Equal(1f, Bar.barSize);
		Assert.Equal("1 / 1", Number);
		Assert.Equal(Color.white, Arrow("Left"));
		Assert.Equal(Color.white, Arrow("Right"));
	}

	[Fact]
	public void PosVerticalOutOfRangeOrCurrentDoesNothing()
	{
		Open();
		// Rows are indexed 0 to 2: 3 is past the end, -1 below it, and 0 the current row, so none
		// of them moves the matrix.
		foreach (string row in new[] { "3", "-1", "0" })
		{
			host.Run("call " + M + " ControllerSwipeMatrice posVertical " + row);
			host.Run("wait 1.6");
			Assert.Equal(0, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
			Assert.Equal(Color.red, Marker(0));
		}
		// Index 1 moves one row down, to y 720.
		host.Run("call " + M + " ControllerSwipeMatrice posVertical 1");
		host.Run("wait 1.6");
		Assert.Equal(720, Mathf.RoundToInt(Obj("Rows").transform.localPosition.y));
		Assert.Equal(Color.red, Marker(1));
	}
}
