/*
 * Builds scene objects one console command at a time through a Host that has loaded the Error
 * scene, then reads their state back to check how each component behaves. Commands create objects
 * by slash path ("new"), attach components ("add"), set fields ("set", where "@path" passes
 * another object), invoke methods ("call") and advance time ("wait"). Run requires every command
 * to print nothing. Obj resolves a path from Engine.Roots, so it also reaches hidden objects. Dots
 * and Dot are shared by the map and episode tests: Dots builds the dot grid, and Dot reads back
 * which dot is current.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Components a scene designer places, built in the Error scene with the player's commands.
[Collection("Engine")]
public class ComponentTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from a freshly loaded scene
	/// through this host.
	/// </summary>
	readonly Host host = new Host();

	public ComponentTests() { host.Load("Error"); }

	// Each line runs as a command that prints nothing (no error, no missing object).
	void Run(params string[] lines)
	{
		// A non-empty reply fails the test at the first command that went wrong, so later lines
		// never run against a half-built scene.
		foreach (string line in lines) Assert.Equal("", host.Run(line));
	}

	// An object that stays hidden (Enable.disable) until its fields are set, as an inactive scene object.
	static string[] Hidden(string path) { return new[] { "new " + path, "add " + path + " Enable", "call " + path + " Enable disable" }; }

	// Dots for NavigationDotEpisodio: UI Root/Punti, cloned from the hidden template Modelli/Punto.
	void Dots()
	{
		// Modelli is created hidden, so the Punto template under it stays off in the hierarchy
		// while NavigationDotEpisodio clones it.
		Run(Hidden("Modelli"));
		// sliderSegnaposto points at the component's own object, so the clones end up as the
		// children of UI Root/Punti that Dot walks.
		Run("new Modelli/Punto", "add Modelli/Punto BoxCollider", "add Modelli/Punto UISprite", "add Modelli/Punto TweenScale",
			"set Modelli/Punto TweenScale to 0.5,0.5,1", "new UI Root/Punti", "add UI Root/Punti UIGrid", "add UI Root/Punti NavigationDotEpisodio",
			"set UI Root/Punti NavigationDotEpisodio sliderSegnaposto @UI Root/Punti", "set UI Root/Punti NavigationDotEpisodio segnaposto @Modelli/Punto");
	}

	// The red dot (the only one), the others grey.
	static int Dot()
	{
		// Every child must be either red or grey, and exactly one must be red. With three dots and
		// the second one red, this returns 1.
		Transform dots = Obj("UI Root/Punti").transform;
		List<int> red = new List<int>();
		for (int i = 0; i < dots.childCount; i++)
			if (dots.GetChild(i).GetComponent<UISprite>().color == Color.red) red.Add(i);
			else Assert.Equal(Color.grey, dots.GetChild(i).GetComponent<UISprite>().color);
		Assert.Single(red);
		return red[0];
	}

	// Shown or not, by "/"-path from a root.
	static GameObject Obj(string path)
	{
		// Splits at the first slash: "UI Root/Punti" gives s = 7 and root "UI Root", then
		// Transform.Find("Punti") searches below it. A path with no slash returns the root itself.
		int s = path.IndexOf('/');
		GameObject root = Engine.Roots().Find(g => g.name == (s < 0 ? path : path.Substring(0, s)));
		return s < 0 ? root : root.transform.Find(path.Substring(s + 1)).gameObject;
	}

	/// <summary>
	/// Uses activeInHierarchy, so a child of a hidden parent counts as off even when its own flag
	/// is on.
	/// </summary>
	static bool On(string path) { return Obj(path).activeInHierarchy; }

	static float Alpha(string path) { return Obj(path).GetComponent<UIWidget>().alpha; }

	[Fact]
	public void GlossaryTermsBecomeLinksAndAClickShowsTheirDefinition()
	{
		// The wait gives UILabelCustom a frame to rewrite the text already set on the label.
		Run("new Glossario", "add Glossario UILabel", "set Glossario UILabel text La necropoli e i crateri", "add Glossario UILabelCustom", "wait 0.02");
		UILabel label = Obj("Glossario").GetComponent<UILabel>();
		Assert.IsType<UILabelCustom>(label); // in the plain label's place
		string cratere = "Grande vaso usato per mescolare il vino all'acqua e da cui si attingeva con un mestolo.";
		// Each glossary word becomes underlined and coloured, and is wrapped in a url whose value
		// is the word, a colon, a newline and its definition. The tooltip later shows exactly that
		// value.
		Assert.Equal("La [u][e51111][url=necropoli:\nCimitero.]necropoli[/url][-][/u] e i [u][e51111][url=crateri:\n" + cratere
			+ "]crateri[/url][-][/u]", label.text);

		Run("click Glossario 30 -5"); // characters 8 wide: "necropoli" is 3..11
		Assert.Equal("necropoli:\nCimitero.", UITooltip.text);
		Run("click Glossario 140 -5"); // "crateri" is 17..23
		Assert.Equal("crateri:\n" + cratere, UITooltip.text);
		// x = 4 falls on "La", outside every link, so the tooltip is cleared.
		Run("click Glossario 4 -5");
		Assert.Null(UITooltip.text);

		// Here the link is already in the text, and CaptureGlossario shows its url value as
		// written. At 8 units a character, x = 40 is the sixth visible character, which lies
		// inside "Necropoli" after "Vedi ".
		Run("new Nota", "add Nota UILabel", "set Nota UILabel text Vedi [url=Necropoli]Necropoli[/url].", "add Nota CaptureGlossario");
		Run("click Nota 40 -5");
		Assert.Equal("Necropoli", UITooltip.text);

		// After a frame, CustomTooltip has moved itself and its child to layer 8 and zeroed its z
		// while keeping x and y. A click on it leaves no tooltip text.
		Run("new Tip", "new Tip/Testo", "add Tip CustomTooltip", "set Tip Transform localPosition 5,5,3", "wait 0.02");
		Assert.Equal(8, Obj("Tip").layer);
		Assert.Equal(8, Obj("Tip/Testo").layer);
		Assert.Equal(new Vector3(5, 5, 0), Obj("Tip").transform.localPosition);
		Run("click Tip");
		Assert.True(string.IsNullOrEmpty(UITooltip.text));
	}

	[Fact]
	public void MapFlicksThroughItsFramesAndDotsWithinBoundsAndATapPushesThePreview()
	{
		Dots();
		Run(Hidden("UI Root/Mappa"));
		foreach (string f in new[] { "Pianta1", "Pianta2", "Pianta3", "Cornice", "Ombra" })
			Run("new UI Root/Mappa/" + f, "add UI Root/Mappa/" + f + " UISprite");
		foreach (string p in new[] { "Atrio", "Peristilio", "Triclinio" }) Run(Hidden("UI Root/" + p));
		// The map and its references are set while the map is hidden. Activating it last is what
		// brings in the dots and the first frame checked below.
		Run("add UI Root/Mappa TapGesture", "add UI Root/Mappa Corner", "add UI Root/Mappa Map", "set UI Root/Mappa Map navDot @UI Root/Punti",
			"set UI Root/Mappa Map previews @UI Root/Atrio;@UI Root/Peristilio;@UI Root/Triclinio", "call UI Root/Mappa Enable active");
		Assert.Equal(3, Obj("UI Root/Punti").transform.childCount); // the frames: all children but two
		Assert.Equal(0, Dot());
		Assert.True(On("UI Root/Mappa/Pianta1") && !On("UI Root/Mappa/Pianta2"));

		Run("flick UI Root/Mappa 300 0"); // rightwards at the first frame: nothing
		Assert.Equal(0, Dot());
		// Three leftward flicks, each given 1.1 s to finish. The dot goes to 1, then 2, then stays
		// at 2 because the third map frame is the last.
		for (int i = 1; i <= 3; i++)
		{
			Run("flick UI Root/Mappa -300 0", "wait 1.1");
			Assert.Equal(i < 3 ? i : 2, Dot());
		}
		Assert.True(On("UI Root/Mappa/Pianta3"));
		Assert.Equal(Vector3.zero, Obj("UI Root/Mappa/Pianta3").transform.localPosition);

		// One frame back: the dot returns to 1 and Pianta3 is hidden again.
		Run("flick UI Root/Mappa 300 0", "wait 1.1");
		Assert.Equal(1, Dot());
		Assert.False(On("UI Root/Mappa/Pianta3"));
		// A tap pushes the preview at the current index. Index 1 shows Peristilio, hides the map
		// and shows the back button.
		Run("tap UI Root/Mappa");
		Assert.True(On("UI Root/Peristilio"));
		Assert.False(On("UI Root/Mappa"));
		Assert.True(On("UI Root/NavigationView/Back"));
	}

	[Fact]
	public void EpisodeFlipsInItsLaterStoriesAndMovesItsDotsWithinBounds()
	{
		Dots();
		Run(Hidden("UI Root/Episodio"));
		foreach (string s in new[] { "Scavo", "Mosaico" })
		{
			string p = "UI Root/Episodio/" + s;
			// Each story gets a TweenAlpha toward 0 that starts disabled, and a Vista child whose
			// UIPlayTween toggles that tween on its story.
			Run("new " + p, "add " + p + " UIWidget", "add " + p + " TweenAlpha", "set " + p + " TweenAlpha to 0", "set " + p + " TweenAlpha enabled false",
				"new " + p + "/Vista", "add " + p + "/Vista UIPlayTween", "set " + p + "/Vista UIPlayTween tweenTarget @" + p,
				"set " + p + "/Vista UIPlayTween playDirection Toggle");
		}
		// Mosaico starts fully faded, with alpha 0 and its tween at the end. "set ... stories"
		// with no value empties the list before AddStory fills it in order.
		Run("set UI Root/Episodio/Mosaico UIWidget alpha 0", "set UI Root/Episodio/Mosaico TweenAlpha tweenFactor 1",
			"add UI Root/Episodio ControllerEpisode", "set UI Root/Episodio ControllerEpisode navigationDot @UI Root/Punti",
			"set UI Root/Episodio ControllerEpisode totalSwipe 3", "set UI Root/Episodio ControllerEpisode stories", "call UI Root/Episodio Enable active",
			"call UI Root/Episodio ControllerEpisode AddStory @UI Root/Episodio/Scavo/Vista",
			"call UI Root/Episodio ControllerEpisode AddStory @UI Root/Episodio/Mosaico/Vista");
		// The first story stays visible without a flip. The later one is hidden and gets a
		// TweenFlip from 180 degrees about y back to identity.
		Assert.True(On("UI Root/Episodio/Scavo"));
		Assert.Null(Obj("UI Root/Episodio/Scavo/Vista").GetComponent<TweenFlip>());
		Assert.False(On("UI Root/Episodio/Mosaico"));
		TweenFlip flip = Obj("UI Root/Episodio/Mosaico/Vista").GetComponent<TweenFlip>();
		Assert.Equal(180f, flip.from.eulerAngles.y, 3);
		Assert.Equal(Quaternion.identity, flip.to);

		string c = "call UI Root/Episodio ControllerEpisode ";
		Run(c + "PrevStory", c + "NextStory", "wait 1.1", c + "NextStory", "wait 1.1"); // the second NextStory is past the last
		// NextStory faded Scavo out and Mosaico in. The extra PrevStory and NextStory at the two
		// ends changed nothing.
		Assert.Equal(0f, Alpha("UI Root/Episodio/Scavo"));
		Assert.Equal(1f, Alpha("UI Root/Episodio/Mosaico"));
		Assert.Equal(0f, Obj("UI Root/Episodio/Mosaico/Vista").transform.localRotation.eulerAngles.y, 3); // flipped in
		// Two steps back: the first returns to Scavo, and the second would go before the first
		// story, so it does nothing.
		Run(c + "PrevStory", "wait 1.1", c + "PrevStory", "wait 1.1");
		Assert.Equal(1f, Alpha("UI Root/Episodio/Scavo"));
		Assert.Equal(0f, Alpha("UI Root/Episodio/Mosaico"));

		// With totalSwipe 3 the dot index stays within 0..2. A right swipe at 0 stays at 0, three
		// lefts reach 2 and stop there, and one right gives 1.
		Run(c + "OnSwipeRight");
		Assert.Equal(0, Dot());
		Run(c + "OnSwipeLeft", c + "OnSwipeLeft", c + "OnSwipeLeft");
		Assert.Equal(2, Dot());
		Run(c + "OnSwipeRight");
		Assert.Equal(1, Dot());
	}

	[Fact]
	public void InventoryEquipsItemsByIdAndAtRandomAndSlotsShowAndReplaceThem()
	{
		// The log is captured to check the warning for the unknown ID, then reset.
		StringWriter log = new StringWriter();
		Engine.LogWriter = log;
		// Items are separated by ";", and each item is a list of key=value pairs. Only the sword
		// sets a level range.
		Run("new Database", "add Database InvDatabase",
			"set Database InvDatabase items id=1,name=Spada,slot=Weapon,minItemLevel=3,maxItemLevel=5;id=2,name=Elmo,slot=Head;id=3,name=Scudo,slot=Shield");
		Run(Hidden("Eroe"));
		// ID 99 is not in the database. The other two are equipped when Eroe is activated.
		Run("add Eroe EquipItems", "set Eroe EquipItems itemIDs 1;2;99", "call Eroe Enable active");
		Engine.LogWriter = TextWriter.Null;
		InvEquipment eq = Obj("Eroe").GetComponent<InvEquipment>();
		// After activation EquipItems has removed itself, and the equipped items sit in an
		// InvEquipment on the same object.
		Assert.Null(Obj("Eroe").GetComponent<EquipItems>());
		Assert.Contains("Can't resolve the item ID of 99", log.ToString());
		InvGameItem sword = eq.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Spada", sword.baseItem.name);
		// The level is drawn within the item's 3..5 range.
		Assert.InRange(sword.itemLevel, 3, 5);
		Assert.Equal("Elmo", eq.GetItem(InvBaseItem.Slot.Head).baseItem.name);
		// ID 3 was never asked for, so the shield slot stays empty.
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Shield));

		Run("new Eroe/Arma", "add Eroe/Arma UIEquipmentSlot", "set Eroe/Arma UIEquipmentSlot equipment @Eroe", "set Eroe/Arma UIEquipmentSlot slot Weapon");
		UIEquipmentSlot slot = Obj("Eroe/Arma").GetComponent<UIEquipmentSlot>();
		// observedItem is non-public, so it is read by reflection to see what the slot shows.
		PropertyInfo observed = typeof(UIEquipmentSlot).GetProperty("observedItem", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Same(sword, observed.GetValue(slot));
		// Replacing with null clears both what the slot shows and the equipment's weapon.
		Run("call Eroe/Arma UIEquipmentSlot Replace null");
		Assert.Null(observed.GetValue(slot));
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Weapon));

		Run("new Forziere", "add Forziere EquipRandomItem", "set Forziere EquipRandomItem equipment @Eroe");
		// Each click on the chest equips one item from the first database. Exactly one of the
		// three slots must hold a different item than before, with its level inside that item's
		// range.
		for (int n = 0; n < 4; n++)
		{
			InvGameItem[] before = { eq.GetItem(InvBaseItem.Slot.Weapon), eq.GetItem(InvBaseItem.Slot.Head), eq.GetItem(InvBaseItem.Slot.Shield) };
			Run("click Forziere");
			InvGameItem[] after = { eq.GetItem(InvBaseItem.Slot.Weapon), eq.GetItem(InvBaseItem.Slot.Head), eq.GetItem(InvBaseItem.Slot.Shield) };
			int changed = 0;
			for (int i = 0; i < 3; i++)
				if (after[i] != before[i])
				{
					changed++;
					Assert.Contains(after[i].baseItem, InvDatabase.list[0].items);
					Assert.InRange(after[i].itemLevel, after[i].baseItem.minItemLevel, after[i].baseItem.maxItemLevel);
				}
			Assert.Equal(1, changed);
		}
	}

	[Fact]
	public void SmoothLookAtTurnsTowardItsTargetDampedAndUpright()
	{
		// The Rigidbody is added before SmoothLookAt, which then sets it to freeze rotation.
		Run("new Bersaglio", "set Bersaglio Transform position 100,50,100", "new Occhio", "add Occhio Rigidbody", "add Occhio SmoothLookAt");
		Run("set Occhio SmoothLookAt Target @Bersaglio", "wait 0.02");
		Assert.True(Obj("Occhio").GetComponent<Rigidbody>().freezeRotation);
		Vector3 e = Obj("Occhio").transform.eulerAngles;
		Assert.InRange(e.y, 1f, 10f); // 0.02 s x 6 of the way
		Run("wait 3");
		e = Obj("Occhio").transform.eulerAngles;
		// A target at x = z = 100 lies at 45 degrees of yaw. After 3 s the damped turn has settled
		// there.
		Assert.Equal(45f, e.y, 1);
		Assert.Equal(0f, e.x); // upright although the target is higher
	}

	[Fact]
	public void UIViewportSetsTheCameraRectAndSizeFromTwoCorners()
	{
		// the main camera at 0,0 with orthographic size 1 spans 16/9 x 2 on a 1280 x 720 screen
		Run("new TL", "set TL Transform position -0.8888889,0.5,0", "new BR", "set BR Transform position 0.4444444,-1,0",
			"new Vista", "add Vista UIViewport", "set Vista UIViewport fullSize 2", "set Vista UIViewport topLeft @TL", "set Vista UIViewport bottomRight @BR", "wait 0.02");
		Camera cam = Obj("Vista").GetComponent<Camera>();
		// Vertically, the corners span y from -1 to 0.5, which is 1.5 of the view's height of 2.
		// That makes rect.height 0.75 and puts rect.y at 0, the bottom edge. orthographicSize is
		// fullSize 2 x 0.75 = 1.5.
		Assert.Equal(0.25f, cam.rect.x, 3);
		Assert.Equal(0f, cam.rect.y, 3);
		Assert.Equal(0.375f, cam.rect.width, 3);
		Assert.Equal(0.75f, cam.rect.height, 3);
		Assert.Equal(1.5f, cam.orthographicSize, 3);
	}

	[Fact]
	public void OffsetPositionPlacesAtHalfTheWidthInUIRootUnits()
	{
		// A second host at 1024 x 768. Obj reads the engine's roots, so the object is found
		// without naming this host.
		Host small = new Host(width: 1024, height: 768);
		small.Load("Error");
		small.Run("new UI Root/Centro");
		small.Run("add UI Root/Centro OffsetPosition");
		Assert.Equal(new Vector3(480, 0, 0), Obj("UI Root/Centro").transform.localPosition); // 1024 x 720 / 768 = 960 wide
	}

	[Fact]
	public void EnableToogleHidesAShownObjectAndShowsAHiddenOne()
	{
		// "toogle" flips activeSelf: on to off, then back on.
		Run("new Luce", "add Luce Enable", "call Luce Enable toogle");
		Assert.False(Obj("Luce").activeSelf);
		Run("call Luce Enable toogle");
		Assert.True(Obj("Luce").activeSelf);
	}

	[Fact]
	public void ChangeBackgroundShowsAHiddenBackgroundFadingInThenFadesItOut()
	{
		Run(Hidden("UI Root/Sfondi"));
		Run(Hidden("UI Root/Sfondi/Notte"));
		// The background's TweenAlpha starts from 0 and is disabled, so the alpha stays 0 until
		// Change runs.
		Run("add UI Root/Sfondi/Notte UISprite", "add UI Root/Sfondi/Notte TweenAlpha", "set UI Root/Sfondi/Notte TweenAlpha from 0",
			"set UI Root/Sfondi/Notte TweenAlpha enabled false", "add UI Root/Sfondi ChangeBackground",
			"set UI Root/Sfondi ChangeBackground background @UI Root/Sfondi/Notte", "call UI Root/Sfondi Enable active");
		Assert.Equal(0f, Alpha("UI Root/Sfondi/Notte"));
		// Change shows the hidden background and fades it in over about a second: roughly halfway
		// at 0.5 s and full by 1.1 s. A second Change fades it back to 0.
		Run("call UI Root/Sfondi ChangeBackground Change", "wait 0.5");
		Assert.True(On("UI Root/Sfondi/Notte"));
		Assert.InRange(Alpha("UI Root/Sfondi/Notte"), 0.3f, 0.7f);
		Run("wait 0.6");
		Assert.Equal(1f, Alpha("UI Root/Sfondi/Notte"));
		Run("call UI Root/Sfondi ChangeBackground Change", "wait 1.1");
		Assert.Equal(0f, Alpha("UI Root/Sfondi/Notte"));
	}
}
