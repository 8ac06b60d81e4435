/*
 * Loads the menu scene and drives it with the host's commands: the cover flow, the preview a cover
 * pushes, the credits views, a leftward flick on a preview that downloads an episode, and buttons
 * that load the Credits scene or reload the menu. The asserts read Engine.LoadedScene, the
 * ObjectManager singleton's bundle and download link, and widgets found by path through Ui.Obj.
 * The constructor loads the scene for every test, so no state carries over between them.
 */
using UnityEngine;
using Xunit;

// The menu: scene 0 from the player, driven with the player's commands.
[Collection("Engine")]
public class MenuTests
{
	readonly Host host = new Host();

	public MenuTests()
	{
		host.Load("sceneLoader");
		host.Run("wait 0.5"); // the menu bundle is read and the push throttle (0.2 s) has passed
	}

	static GameObject Obj(string path) { return Ui.Obj(path); }

	/// <summary>
	/// The centred cover sits at local x 0.
	/// </summary>
	static float X(string cover) { return Obj("Coverflow/Views/" + cover).transform.localPosition.x; }

	static NavigationView Nav { get { return Obj("NavigationView").GetComponent<NavigationView>(); } }

	[Fact]
	public void MenuShowsOneCoverPerEpisodeInListOrderFirstCentred()
	{
		Transform views = Obj("Coverflow/Views").transform;
		Assert.Equal(3, views.childCount);
		// D2 pads the number to two digits: i = 0 gives cover "01" with texture "cover1".
		for (int i = 0; i < 3; i++)
		{
			Transform cover = views.GetChild(i);
			Assert.Equal((i + 1).ToString("D2"), cover.name);
			Assert.Equal("cover" + (i + 1), cover.GetComponent<UITexture>().mainTexture.name);
		}
		Assert.Equal(0f, X("01"));
		// Covers run from left to right in list order.
		Assert.True(X("01") < X("02") && X("02") < X("03"));
		// The preview stays hidden until its cover is clicked.
		Assert.False(Obj("preview1").activeSelf);
	}

	[Fact]
	public void PanMovesCoversSlowReleaseSnapsFastOneCarriesOn()
	{
		host.Run("pan UI Root/Coverflow -100 0");
		// Right after the pan, before any wait, the cover has followed it.
		Assert.True(X("01") < 0f); // moved with the finger
		host.Run("wait 1");
		Assert.Equal(0f, X("01")); // slow: back to the nearest, the first

		host.Run("pan UI Root/Coverflow -100 -40");
		float moved = X("02");
		host.Run("wait 0.1");
		// Compared with the position read right after the pan, a tenth of a second later.
		Assert.True(X("02") < moved); // fast: carries on
		host.Run("wait 2");
		Assert.Equal(0f, X("02")); // and snaps on the next cover
	}

	[Fact]
	public void PageButtonsMoveThePreviewThatHasNoSwipeController()
	{
		host.Run("click UI Root/Coverflow/Views/01");
		host.Run("wait 0.5");
		// NextPage2 shifts the pages by one 1280-wide page.
		host.Run("call UI Root/preview1/Pages PageScrollView NextPage2");
		host.Run("wait 2");
		Assert.Equal(-1280, Obj("preview1/Pages").transform.localPosition.x);
		// level_principal is set before the previous-page call, which then brings the pages back
		// to 0.
		host.Run("set UI Root/preview1/Pages PageScrollView level_principal true");
		host.Run("call UI Root/preview1/Pages PageScrollView PreviousPage2");
		host.Run("wait 2");
		Assert.Equal(0, Obj("preview1/Pages").transform.localPosition.x);
	}

	[Fact]
	public void CoverPushesPreviewCreditsStoryAndPopGoesBack()
	{
		// The cover click hides the cover flow and pushes the preview with the episode's title,
		// description, back button and credits-story button.
		host.Run("click UI Root/Coverflow/Views/01");
		host.Run("wait 0.5");
		Assert.False(Obj("Coverflow").activeSelf);
		Assert.True(Obj("preview1").activeSelf);
		Assert.Equal("Lo scavo", Nav.title.text);
		Assert.Equal("Gli archeologi riportano alla luce la villa.", Nav.description.GetComponent<UILabel>().text);
		Assert.True(Nav.backButton.activeSelf);
		Assert.True(Obj("NavigationView/CreditsStory").activeSelf);

		host.Run("click UI Root/NavigationView/CreditsStory");
		host.Run("wait 0.5");
		Assert.False(Obj("preview1").activeSelf);
		Transform people = Obj("CreditsStory1/People").transform;
		// Two people are listed; the first name is drawn in (212/255, 0, 0) and the second in pure
		// blue.
		Assert.Equal(2, people.childCount);
		CPerson second = people.GetChild(1).GetComponent<CPerson>();
		Assert.Equal("Marco Bianchi", second.nameLabel.text);
		Assert.Equal("Illustrazioni", second.titleLabel.text);
		Assert.Equal("Disegni e fumetti", second.descriptionLabel.text);
		Assert.Equal(new Color(0, 0, 1), second.nameLabel.color);
		Assert.Equal(new Color(212f / 255f, 0, 0), people.GetChild(0).GetComponent<CPerson>().nameLabel.color);

		// Back pops to the preview; a further Pop returns to the cover flow, hides Back and shows
		// Credits and Guide again.
		host.Run("click UI Root/NavigationView/Back");
		host.Run("wait 0.5");
		Assert.False(Obj("CreditsStory1").activeSelf);
		Assert.True(Obj("preview1").activeSelf);
		host.Run("call UI Root/NavigationView NavigationView Pop");
		host.Run("wait 0.5");
		Assert.True(Obj("Coverflow").activeSelf);
		Assert.False(Nav.backButton.activeSelf);
		Assert.True(Obj("NavigationView/Credits").activeSelf); // the cover flow shows them again
		Assert.True(Obj("NavigationView/Guide").activeSelf);

		// an episode without credits has no credits-story button
		host.Run("click UI Root/Coverflow/Views/02");
		host.Run("wait 0.5");
		// Cover 02 sets its own title.
		Assert.Equal("Il mosaico", Nav.title.text);
		Assert.False(Obj("NavigationView/CreditsStory").activeSelf);
	}

	[Theory]
	[InlineData("02", "Episode", "ep2")]
	[InlineData("03", "Error", null)] // ep3.unity3d does not exist
	public void FlickLeftOnPreviewDownloadsTheEpisode(string cover, string scene, string bundle)
	{
		// The progress bar is found by tag and set to 0, so its final value shows how far the
		// download got: 1 for a loaded bundle, 0 when it fails.
		UIWidget progress = GameObject.FindGameObjectWithTag("progress").GetComponent<UIWidget>();
		progress.rightAnchor.relative = 0f;
		host.Run("click UI Root/Coverflow/Views/" + cover);
		host.Run("wait 0.5");
		host.Run("flick UI Root/preview" + int.Parse(cover) + " 300 0"); // rightwards: nothing
		host.Run("wait 2");
		Assert.Equal("sceneLoader", Engine.LoadedScene);

		// A leftward flick starts the download, and the back button is hidden at once.
		host.Run("flick UI Root/preview" + int.Parse(cover) + " -300 0");
		Assert.False(Nav.backButton.activeSelf);
		host.Run("wait 2");
		Assert.Equal(scene, Engine.LoadedScene);
		// The download link ends with the episode's bundle file, taken from the cover number.
		Assert.EndsWith(cover == "02" ? "ep2.unity3d" : "ep3.unity3d", ObjectManager.Get().linkAssetBundleDownload);
		Assert.Equal(bundle == null ? 0f : 1f, progress.rightAnchor.relative);
		// On failure the Error scene loads and no bundle is kept.
		if (bundle == null) Assert.Null(ObjectManager.Get().assetBundle);
		else Assert.Equal(bundle, ObjectManager.Get().assetBundle.name);
	}

	[Fact]
	public void PreviewLoadsCreditsOrStart()
	{
		host.Run("click UI Root/Coverflow/Views/01");
		host.Run("wait 0.5");
		// The Credits scene is loaded within the call, since it is checked with no wait.
		host.Run("call UI Root/preview1 ControllerPreview loadCredits");
		Assert.Equal("Credits", Engine.LoadedScene);
		host.Run("load 0");
		host.Run("wait 0.5");
		// reloadStart returns to the menu, which rebuilds its three covers.
		host.Run("call UI Root/preview1 ControllerPreview reloadStart");
		Assert.Equal("sceneLoader", Engine.LoadedScene);
		host.Run("wait 0.5");
		Assert.Equal(3, Obj("Coverflow/Views").transform.childCount);
	}

	[Fact]
	public void CreditsButtonLoadsCreditsAndErrorReloadsTheMenu()
	{
		// The Credits button loads that scene at once and swaps itself for Back.
		host.Run("click UI Root/NavigationView/Credits");
		Assert.Equal("Credits", Engine.LoadedScene);
		Assert.False(Obj("NavigationView/Credits").activeSelf);
		Assert.True(Obj("NavigationView/Back").activeSelf);
		host.Run("click UI Root/NavigationView/Back");
		Assert.Equal("sceneLoader", Engine.LoadedScene);

		// The Error scene's Reload button brings the menu back with its covers.
		host.Run("load Error");
		host.Run("click UI Root/Reload");
		host.Run("wait 0.5");
		Assert.Equal("sceneLoader", Engine.LoadedScene);
		Assert.Equal(3, Obj("Coverflow/Views").transform.childCount);
	}

	[Fact]
	public void OlderCoverFlowPreviewPushesItsPrefabAndLoadsItsScene()
	{
		host.Run("new UI Root/Old");
		// The Preview type is added by its full name; nome_episodio points at the prefab it
		// instantiates under parent.
		host.Run("add UI Root/Old ca.NorsaVik.CoverFlow.Preview");
		host.Run("set UI Root/Old Preview nome_episodio DataDriven/Menu/Credits/CreditsStory");
		host.Run("set UI Root/Old Preview parent @UI Root");
		host.Run("set UI Root/Old Preview indexEpisodio 2");
		host.Run("wait 0.5");
		// createPrefab pushes the clone over the cover flow and shows the back button.
		host.Run("call UI Root/Old Preview createPrefab");
		Assert.True(Obj("CreditsStory(Clone)").activeSelf);
		Assert.False(Obj("Coverflow").activeSelf);
		Assert.True(Nav.backButton.activeSelf);

		// Clicking the object itself loads the Episode scene.
		host.Run("click UI Root/Old");
		Assert.Equal("Episode", Engine.LoadedScene);
	}
}
