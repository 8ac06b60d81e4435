/*
 * Checks NavigationView and NavigationViewScena: push and pop with their throttle, views that set
 * the bar through ChangeTitleNavBar, the NavMachine states behind the Text and Sound buttons,
 * AudioTextBehaviour's event codes, the overlay, background sound and scene loads. Menu loads
 * scene 0; Episode goes on from it the way a person would, and checks that the Episode scene
 * loaded. State names NavMachine's current state type, Red treats a button as red when its green
 * is under 0.5, and DescY tells the shown description (-110) from the hidden one (150). System
 * supplies Activator, which puts NavMachine in a chosen state.
 */
using System;
using UnityEngine;
using Xunit;

// The navigation bar and narration: the menu, Credits and the first episode from the player, driven with its commands.
[Collection("Engine")]
public class NavigationTests
{
	const string NV = "UI Root/NavigationView";
	readonly Host host = new Host();

	/// <summary>
	/// Runs the commands in the order given.
	/// </summary>
	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	// Scene 0, its cover flow the root view, past the push throttle (0.2 s).
	void Menu() { host.Load("0"); Run("wait 0.5"); }

	// The first episode, opened as a person does: its cover, then a leftward flick on the preview.
	void Episode()
	{
		Menu();
		// The 3 s wait leaves time for the episode's download and load.
		Run("click UI Root/Coverflow/Views/01", "wait 0.5", "flick UI Root/preview1 -100 0", "wait 3");
		Assert.Equal("Episode", Engine.LoadedScene);
	}

	static GameObject Obj(string path) { return Ui.Obj(path); }
	static NavigationView Nav { get { return Obj("NavigationView").GetComponent<NavigationView>(); } }
	static AudioSource Voice { get { return Nav.GetComponent<AudioSource>(); } }
	static string State { get { return Nav.GetComponent<NavMachine>().currentState.GetType().Name; } }
	/// <summary>
	/// A white button has green 1, so only a red tint falls under 0.5.
	/// </summary>
	static bool Red(string button) { return Obj("NavigationView/" + button).GetComponent<UIWidget>().color.g < 0.5f; }
	// The description's height: 150 slid away, -110 shown under the header.
	static float DescY { get { return Nav.description.transform.localPosition.y; } }
	/// <summary>
	/// Loads from the current asset bundle, so it needs an episode loaded.
	/// </summary>
	static AudioClip Clip(string name) { return ObjectManager.Get().assetBundle.Load(name) as AudioClip; }

	// A view as a scene designer places it: ChangeTitleNavBar (it hides the view at once), its title, description and clip.
	void View(string name, string title, string description, bool alwaysActiveSound, string clip)
	{
		Run("new UI Root/" + name, "add UI Root/" + name + " ChangeTitleNavBar", "set UI Root/" + name + " ChangeTitleNavBar title " + title,
			"set UI Root/" + name + " ChangeTitleNavBar description " + description,
			"set UI Root/" + name + " ChangeTitleNavBar alwaysActiveSound " + alwaysActiveSound);
		// With a null clip the view keeps no audio of its own.
		if (clip != null) Obj(name).GetComponent<ChangeTitleNavBar>().audio = Clip(clip);
	}

	[Fact]
	public void PushDisablesOrKeepsViewsBelowPopRestoresAndRootResets()
	{
		Menu();
		Run("click UI Root/Coverflow/Views/01");
		Assert.False(Obj("Coverflow").activeSelf);
		Assert.True(Obj("preview1").activeSelf);
		Assert.True(Nav.backButton.activeSelf);
		// Every push and pop here comes at least 0.3 s after the last, past the 0.2 s throttle;
		// the no-disable push leaves preview1 shown under Extra.
		Run("new UI Root/Extra", "wait 0.3", "call " + NV + " NavigationView PushNoDisableView @UI Root/Extra");
		Assert.True(Obj("preview1").activeSelf && Obj("Extra").activeSelf);
		// Popping Extra hides it and leaves preview1 in view.
		Run("wait 0.3", "call " + NV + " NavigationView Pop");
		Assert.False(Obj("Extra").activeSelf);
		Assert.True(Obj("preview1").activeSelf);
		// Popping to the root shows the cover flow again, hides Back and restores the root title.
		Run("wait 0.3", "call " + NV + " NavigationView Pop");
		Assert.True(Obj("Coverflow").activeSelf);
		Assert.False(Obj("preview1").activeSelf);
		Assert.False(Nav.backButton.activeSelf);
		Assert.Equal("LABORATORI DIDATTICI", Nav.title.text);

		Run("wait 0.3");
		Nav.Push(Obj("Extra"), false, true, Obj("preview1")); // a copy goes on the stack
		GameObject copy = Obj("preview1/Extra(Clone)");
		Run("wait 0.3", "call " + NV + " NavigationView Pop");
		Assert.False(copy.activeSelf);
	}

	[Fact]
	public void ChangeTitleNavBarSetsTitleDescriptionAndClip()
	{
		Episode();
		Run("wait 2");
		// The narration's time, taken before the push, so a restart would show as a smaller time.
		float t = Voice.time;
		Assert.True(Voice.isPlaying && t > 0);
		View("Anfora", "Anfora", "Un vaso", false, "voce1");
		Run("call " + NV + " NavigationView PushDisableView @UI Root/Anfora");
		Assert.Equal("Anfora", Nav.title.text);
		Assert.Equal("Un vaso", Nav.description.GetComponent<UILabel>().text);
		Assert.True(Nav.textButton.activeSelf && Nav.soundButton.activeSelf);
		Assert.Equal("voce1", Voice.clip.name);
		Assert.True(Voice.isPlaying && Voice.time > t); // same name: not restarted

		// An empty description hides both the text and sound buttons.
		View("Vuota", "Vuota", "", true, "voce2");
		Run("wait 0.3", "call " + NV + " NavigationView PushDisableView @UI Root/Vuota");
		Assert.Equal("Vuota", Nav.title.text);
		Assert.True(string.IsNullOrEmpty(Nav.description.GetComponent<UILabel>().text));
		Assert.False(Nav.textButton.activeSelf || Nav.soundButton.activeSelf);
		Assert.Equal("voce1", Voice.clip.name); // alwaysActiveSound: the clip stays

		// Without alwaysActiveSound, a clip with a new name replaces the playing one.
		View("Pianta", "Pianta", "Foglie", false, "voce2");
		Run("wait 0.3", "call " + NV + " NavigationView PushDisableView @UI Root/Pianta");
		Assert.Equal("voce2", Voice.clip.name);
		Assert.True(Nav.soundButton.activeSelf);
	}

	[Fact]
	public void TextAndSoundButtonsDriveNavMachineAndSwipesSilence()
	{
		Episode();
		// The episode starts with narration on and the text hidden.
		Assert.Equal("AudioOnTextOffState", State);
		Assert.True(Voice.isPlaying && Red("Sound"));
		// Text stops the narration and, after the 1.1 s tween, shows the description at -110.
		Run("click " + NV + "/Text", "wait 1.1");
		Assert.Equal("AudioOffTextOnState", State);
		Assert.False(Voice.isPlaying || Red("Sound"));
		Assert.True(Red("Text") && DescY == -110);
		Run("click " + NV + "/Sound");
		Assert.Equal("AudioOnTextOffState2", State);
		Assert.True(Voice.isPlaying && Red("Sound") && !Red("Text"));
		Assert.Equal(0f, Voice.time); // narration waits 1.5 s
		Run("wait 1.6");
		Assert.True(Voice.time > 0 && DescY == 150);
		// Sound in AudioOnTextOffState2 turns everything off.
		Run("click " + NV + "/Sound");
		Assert.Equal("AudioOffTextOffState", State);
		Assert.False(Voice.isPlaying);

		// Swiping the story pages while the text is shown leaves the state alone; only the
		// description slides away and back.
		Run("click " + NV + "/Text", "wait 1.1", "flick UI Root/Story/Pages -100 0");
		Assert.Equal("AudioOffTextOnState", State);
		Assert.Equal(150, DescY); // slid away...
		Run("wait 1.1");
		Assert.Equal(-110, DescY); // ...and handle shows it again once its tween ends
		Assert.False(Voice.isPlaying);
	}

	[Fact]
	public void UpwardFlickOnDescriptionSlidesItAwayAndPressesText()
	{
		Episode();
		// A flick with negative dy on the description leaves it shown at -110.
		Run("click " + NV + "/Text", "wait 1.1", "flick " + NV + "/Description 0 -50", "wait 1.1");
		Assert.Equal("AudioOffTextOnState", State);
		Assert.Equal(-110, DescY);
		// A flick with positive dy presses Text: the state turns everything off and the
		// description slides to 150.
		Run("flick " + NV + "/Description 0 50");
		Assert.Equal("AudioOffTextOffState", State);
		Assert.False(Red("Text"));
		Run("wait 1.1");
		Assert.Equal(150, DescY);
	}

	[Fact]
	public void StateAndShwitchDescriptionReachAudioTextBehaviour()
	{
		Episode();
		Run("click " + NV + "/Text"); // narration stopped
		Run("call " + NV + "/Sound PlayAudio State"); // not playing: PLAY
		Assert.True(Voice.isPlaying);
		Assert.False(Nav.IsDescriptionShowed());
		Run("call " + NV + "/Sound PlayAudio State"); // playing: PAUSE, which shows the text
		Assert.False(Voice.isPlaying);
		Assert.True(Nav.IsDescriptionShowed() && Red("Text"));
		Run("call " + NV + " NavigationView ShwitchDescription"); // HIDE_DESCRIPTION
		Assert.False(Voice.isPlaying || Nav.IsDescriptionShowed() || Red("Text"));
		// Code 6, Init, plays the narration and hides the description.
		Run("call " + NV + " AudioTextBehaviour AudioTextTouched 6"); // Init
		Assert.True(Voice.isPlaying && !Nav.IsDescriptionShowed());
	}

	[Fact]
	public void OverlayOpensClosesFasterWaitsForImageAndSwipesHideIt()
	{
		Episode();
		// The next page carries an overlay, so its button turns on with that page's texture.
		Run("flick UI Root/Story/Pages -100 0");
		Overlay o = Nav.overlay;
		UITexture tex = o.GetComponent<UITexture>();
		float closed = o.transform.localPosition.y;
		Assert.True(o.button.enabled);
		Assert.Equal("strati", tex.mainTexture.name);
		// Opening takes about 2 s: still above 0 at 1.9 s, at 0 by 2.1 s.
		Run("click " + NV + "/OverlayButton");
		Assert.True(o.Active && Red("OverlayButton"));
		Run("wait 1.9");
		Assert.True(o.transform.localPosition.y > 0);
		Run("wait 0.2");
		Assert.Equal(0f, o.transform.localPosition.y);
		Run("call " + NV + " NavigationView setOverlay res:Games/Textures/Quindici/Mosaico");
		Assert.Equal("strati", tex.mainTexture.name); // waits for the tween
		Run("click " + NV + "/OverlayButton");
		Assert.False(o.Active || Red("OverlayButton"));
		Run("wait 0.7");
		Assert.Equal(closed, o.transform.localPosition.y); // 2 s / 3
		Assert.Equal("Mosaico", tex.mainTexture.name);

		// After a fast close, the next opening is back to the full 2 s.
		Run("click " + NV + "/OverlayButton", "wait 1");
		Assert.True(o.transform.localPosition.y > 0); // back to 2 s
		// A page swipe closes the overlay and disables its button.
		Run("flick UI Root/Story/Pages 100 0", "wait 0.7");
		Assert.False(o.Active || o.button.enabled);
		Assert.Equal(closed, o.transform.localPosition.y);

		// showOverlay moves the overlay without setting Active.
		Run("call " + NV + " NavigationView showOverlay true", "wait 2.1");
		Assert.Equal(0f, o.transform.localPosition.y);
		Assert.False(o.Active);
		Run("call " + NV + " NavigationView showOverlay false", "wait 2.1");
		Assert.Equal(closed, o.transform.localPosition.y);
	}

	[Fact]
	public void OverlayWaitsJustAboveTheScreenInUIRootUnits()
	{
		new Host(width: 1920, height: 1080).Load("0"); // 720 UI units high, as at 1280 x 720
		// 720 UI units high puts the top edge at y 360, so a centre at 360 plus half the height
		// rests just above it; a 200-high texture, for one, waits at 460.
		Assert.Equal(360 + Nav.overlay.GetComponent<UITexture>().height / 2, Nav.overlay.transform.localPosition.y);
	}

	[Fact]
	public void CreditsGuideBackLoadScenaBackgroundAndAutoplay()
	{
		Menu();
		Run("click " + NV + "/Credits");
		Assert.Equal("Credits", Engine.LoadedScene);
		Assert.True(Nav.backButton.activeSelf);
		Assert.False(Nav.creditsButton.activeSelf);
		// LoadScena goes back to the menu scene, where Credits and Guide show again.
		Run("call " + NV + " NavigationView LoadScena", "wait 0.5");
		Assert.Equal("sceneLoader", Engine.LoadedScene);
		Assert.True(Nav.creditsButton.activeSelf && Nav.guidaButton.activeSelf);
		Run("click UI Root/Coverflow/Views/01"); // ControllerPreview
		Assert.False(Nav.creditsButton.activeSelf || Nav.guidaButton.activeSelf);
		// The back button is hidden while the episode downloads.
		Run("wait 0.5", "flick UI Root/preview1 -100 0");
		Assert.False(Nav.backButton.activeSelf);
		Run("wait 3");
		Assert.True(Nav.creditsButton.activeSelf && Nav.guidaButton.activeSelf);
		// Adding ControllerGuida hides Credits and Guide.
		Run("new UI Root/Guida", "add UI Root/Guida ControllerGuida");
		Assert.False(Nav.creditsButton.activeSelf || Nav.guidaButton.activeSelf);

		AudioSource bg = GameObject.Find("UI Root").GetComponent<AudioSource>();
		bg.clip = Clip("voce4");
		Run("call " + NV + " NavigationViewScena playSoundBackground", "wait 0.5");
		Assert.True(bg.isPlaying && bg.time > 0);
		// Pause keeps the playback time; stop puts it back to 0.
		Run("call " + NV + " NavigationViewScena pauseSoundBackground");
		Assert.False(bg.isPlaying);
		Assert.True(bg.time > 0);
		Run("call " + NV + " NavigationViewScena stopSoundBackground");
		Assert.Equal(0f, bg.time);

		Run("click " + NV + "/Text"); // narration stopped
		// With behaviour 1 a new clip does not start on its own; with 0 it starts and the Sound
		// button turns red.
		Run("call " + NV + "/Sound PlayAudio SetBehaviourButton 1");
		Nav.setSourceSound(Clip("voce3")); // a new step's clip
		Assert.False(Voice.isPlaying);
		Run("call " + NV + "/Sound PlayAudio SetBehaviourButton 0");
		Nav.setSourceSound(Clip("voce4"));
		Assert.True(Voice.isPlaying && Red("Sound"));
	}

	// --- the rules they rest on ---

	[Theory]
	[InlineData("AudioOnTextOffState", "Text", "AudioOffTextOnState")]
	[InlineData("AudioOnTextOffState", "Sound", "AudioOffTextOnState")]
	[InlineData("AudioOffTextOnState", "Text", "AudioOffTextOffState")]
	[InlineData("AudioOffTextOnState", "Sound", "AudioOnTextOffState2")]
	[InlineData("AudioOffTextOffState", "Text", "AudioOffTextOnState")]
	[InlineData("AudioOffTextOffState", "Sound", "AudioOnTextOffState2")]
	[InlineData("AudioOnTextOffState2", "Text", "AudioOffTextOnState")]
	[InlineData("AudioOnTextOffState2", "Sound", "AudioOffTextOffState")]
	public void NavMachineButtonMovesToStateAndAppliesIt(string from, string button, string to)
	{
		Episode();
		NavMachine m = Nav.GetComponent<NavMachine>();
		// The state is built by name with the (Nav, m) constructor, and handle() applies it before
		// the button is pressed.
		m.currentState = (NavMachineState)Activator.CreateInstance(typeof(NavMachine).Assembly.GetType(from), Nav, m);
		m.handle();
		// The 1.1 s waits let the description tween end before the click and before the checks.
		Run("wait 1.1", "click " + NV + "/" + button);
		Assert.Equal(to, State);
		Run("wait 1.1");
		// Narration plays in both AudioOn states; the text is shown only in AudioOffTextOnState.
		bool audio = to.StartsWith("AudioOn"), text = to == "AudioOffTextOnState";
		Assert.Equal(audio, Voice.isPlaying);
		Assert.Equal(audio, Red("Sound"));
		Assert.Equal(text, Nav.IsDescriptionShowed());
		Assert.Equal(text, Red("Text"));
		Assert.Equal(text ? -110 : 150, DescY);
	}

	[Fact]
	public void SwipesKeepTheStateAndSwipeLeftHandlesAgain()
	{
		Episode();
		// swipeRight hides the description and clears Text's red, but keeps the state.
		Run("click " + NV + "/Text", "wait 1.1", "call " + NV + " NavMachine swipeRight", "wait 1.1");
		Assert.Equal("AudioOffTextOnState", State);
		Assert.Equal(150, DescY);
		Assert.False(Red("Text"));
		Run("click " + NV + "/Text"); // still acts on the kept state
		Assert.Equal("AudioOffTextOffState", State);
		Run("click " + NV + "/Sound", "wait 2");
		float t = Voice.time;
		Assert.True(t > 0);
		Run("call " + NV + " NavMachine swipeLeft"); // stops, then the hidden description's tween ends: handle plays again
		Assert.Equal("AudioOnTextOffState2", State);
		Assert.True(Voice.isPlaying && Voice.time == 0);
		Run("wait 1.6");
		// The restart starts from 0 and waits 1.5 s, so the time stays under the one read before
		// the swipe.
		Assert.True(Voice.time > 0 && Voice.time < t);
	}

	[Fact]
	public void AudioTextBehaviourModeMachine()
	{
		Episode();
		// event code -> narration playing, description shown
		int[,] steps = {
			{ 1, 0, 1 }, // AudioDisabled + SHOW_DESCRIPTION -> text
			{ 0, 1, 0 }, // text + PLAY -> audio
			{ 2, 0, 1 }, // audio + PAUSE -> text
			{ 3, 0, 0 }, // text + HIDE_DESCRIPTION, no audio request -> AudioDisabled, text saved
			{ 5, 0, 1 }, // SwipeLeft restores the saved text mode
			{ 4, 0, 0 }, // SwipeRight silences, the mode stays
			{ 5, 0, 1 }, // SwipeLeft replays it
			{ 6, 1, 0 }, // Init -> audio
			{ 1, 0, 1 }, // audio + SHOW_DESCRIPTION -> text
			{ 0, 1, 0 }, // text + PLAY -> audio
			{ 1, 0, 1 },
			{ 3, 1, 0 }, // text + HIDE_DESCRIPTION while audio is requested -> audio
		};
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			Run("call " + NV + " AudioTextBehaviour AudioTextTouched " + steps[i, 0]);
			// == groups from the left: the step's 0/1 becomes a bool first, then is compared with
			// the live value.
			Assert.True(steps[i, 1] == 1 == Voice.isPlaying, "step " + i);
			Assert.True(steps[i, 2] == 1 == Nav.IsDescriptionShowed(), "step " + i);
		}
	}

	[Fact]
	public void PushAndPopWithinCountdownAreIgnored()
	{
		Menu();
		Run("new UI Root/A", "new UI Root/B");
		Obj("B").SetActive(false);
		// B is pushed inside A's 0.2 s countdown, so it is ignored and stays hidden.
		Run("call " + NV + " NavigationView PushDisableView @UI Root/A", "call " + NV + " NavigationView PushDisableView @UI Root/B");
		Assert.False(Obj("B").activeSelf);
		// This Pop, still inside the countdown, leaves A in place; the one after the 0.2 s wait
		// removes it.
		Run("call " + NV + " NavigationView Pop");
		Assert.True(Obj("A").activeSelf);
		Run("wait 0.2", "call " + NV + " NavigationView Pop");
		Assert.False(Obj("A").activeSelf);
		Assert.True(Obj("Coverflow").activeSelf);
	}

	[Fact]
	public void PopAtTheRootKeepsItAndResetsTheBarUnlessInCredits()
	{
		Menu();
		Nav.setTitle("X");
		Nav.toogleActiveButtons(true);
		// Popping at the root keeps the cover flow and resets the title and the back button.
		Run("call " + NV + " NavigationView Pop");
		Assert.True(Obj("Coverflow").activeSelf);
		Assert.False(Nav.backButton.activeSelf);
		Assert.Equal("LABORATORI DIDATTICI", Nav.title.text);

		host.Load("Credits");
		Run("new UI Root/List", "call " + NV + " NavigationView PushNoDisableView @UI Root/List", "wait 0.3");
		Nav.setTitle("X");
		// In the Credits scene a Pop at the root leaves the list, the back button and the title as
		// they were.
		Run("call " + NV + " NavigationView Pop");
		Assert.True(Obj("List").activeSelf && Nav.backButton.activeSelf);
		Assert.Equal("X", Nav.title.text);
	}

	[Fact]
	public void ScenaPopIsThrottledAboveTheRootAndLoadsScene0AtIt()
	{
		Episode();
		// The Pop straight after the push is throttled, so the point stays shown.
		Run("new UI Root/Point", "call " + NV + " NavigationViewScena PushDisableView @UI Root/Point", "call " + NV + " NavigationViewScena Pop");
		Assert.True(Obj("Point").activeSelf);
		Run("wait 0.3", "call " + NV + " NavigationViewScena Pop");
		Assert.False(Obj("Point").activeSelf);
		Assert.True(Obj("Story/Pages").activeSelf);
		// At the root the Pop is not throttled and loads the menu scene.
		Run("call " + NV + " NavigationViewScena Pop"); // at the root: no throttle
		Assert.Equal("sceneLoader", Engine.LoadedScene);
	}
}
