/*
 * Exercises the Level 3 briefing: the binocular intro and its skip, the skip flag kept in
 * PlayerPrefs, the first-time help panel, and the per-level setup that places the player and
 * cameras and types the mission text. The constructor resets the static skip and control flags
 * before each test, because statics keep their values from one test to the next. Each helper
 * spawns one script and fills in the child objects and values that the checks later compare
 * against.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BriefingTests : Scene
{
	public BriefingTests () : base("Level3")
	{
		BinocAnimSkipBtn.SkipLevelDescNum = 0;
		FPSInputController.PlayWithTouchControls = true;
		FPSInputController.PlayWithGamepad = false;
		PlayerPrefs.SetInt("LoadLevelNow", 3);
	}

	/// <summary>
	/// The radio object starts inactive with a 2 s clip, so its later activation can be seen. The
	/// sky camera targets a view at (5, 50, 5), the position the skip test expects the sky camera
	/// to end up at.
	/// </summary>
	static BinocAnimSkipBtn Skipper () => Host.Spawn<BinocAnimSkipBtn>(setup: s => {
		s.radioSoundsGO = new[] { new GameObject("Radio") };
		s.radioSoundsGO[0].AddComponent<AudioSource>().clip = new AudioClip { length = 2 };
		s.radioSoundsGO[0].SetActive(false);
		Transform view = new GameObject("SkyView").transform;
		view.position = new Vector3(5, 50, 5);
		s.skyCamera.AddComponent<ActionCameraNew>().target = view;
	});

	static Button SkipButton () => Host.Spawn<SkipButtonVisibility>(setup: s => {
		s.gameObject.AddComponent<Image>();
		s.gameObject.AddComponent<Button>();
	}).GetComponent<Button>();

	/// <summary>
	/// The checker child starts inactive so that its activation is visible; active is passed
	/// straight to Spawn.
	/// </summary>
	static FirstTimeChecker Help (bool active = true) => Host.Spawn<FirstTimeChecker>(setup: f => f.checker.SetActive(false), active: active);

	/// <summary>
	/// Each value set here is one an assertion reads back: playerpos at (1, 2, 3) should reach
	/// Sniper, CameraInitialPosTop at (0, 90, 0) should reach AirCamera, and message1 starts empty
	/// so the language choice can fill it.
	/// </summary>
	static LevelSpecificWorks Works () => Host.Spawn<LevelSpecificWorks>(setup: w => {
		w.ActivateThem = new[] { new GameObject("Enemies") };
		w.ActivateThem[0].SetActive(false);
		w.playerpos.transform.position = new Vector3(1, 2, 3);
		w.CameraInitialPosTop.transform.position = new Vector3(0, 90, 0);
		w.AirCamera.AddComponent<ActionCameraNew>();
		w.MissionText = "Go";
		w.MissionTextChinese = "Qu";
		w.MissionTextGO.gameObject.AddComponent<TyperEffectLevel3>().message1 = "";
	});

	[Fact]
	public void BriefingSwapsSkipsAndSkipsAgainOnReloadHelpShowsLevelIsSetUp ()
	{
		FirstTimeChecker help = Help(false);
		var binoc = Host.Spawn<BinocularCameraScript>(setup: b => {
			b.gameObject.AddComponent<Camera>();
			b.firstTimeCheckerGO = help.gameObject;
		});
		Button skipButton = SkipButton();
		Host.Frame();
		Assert.False(binoc.player.activeSelf || binoc.canvas.activeSelf || skipButton.enabled);
		// Turning the binocular object off and on runs its enable path again. After that the
		// player and game controller are expected back, and the intro sound and camera off.
		binoc.gameObject.SetActive(false);
		binoc.gameObject.SetActive(true);
		Assert.True(binoc.player.activeSelf && binoc.GOgameController.activeSelf);
		Assert.False(binoc.AnimBGSound.activeSelf || binoc.GetComponent<Camera>().enabled);
		Host.Frame();
		// The flag is stored as the string "True", which the reload later in this test relies on
		// to skip the briefing again.
		Assert.Equal("True", PlayerPrefs.GetString("Level3SkipShow"));
		Assert.False(binoc.BinocularCanvas.activeSelf);
		// The help panel shows between 0 and 1.1 s. By 3.1 s it has been destroyed, so the object
		// itself tests false.
		Host.Run(1.1f);
		Assert.True(help.checker.activeSelf);
		Host.Run(2);
		Assert.False(help);

		BinocAnimSkipBtn skip = Skipper();
		Host.Run(0.6f);
		skip.SkipAnimation();
		skip.PassSkipAnalytics();
		// The list must match exactly and in this order, including the double spaces in the last
		// two events.
		Assert.Equal(new[] { "LevelStart: Level 3", "TutorialStart:  Level 3", "TutorialSkip:  Level 3" }, AnalyticsEvent.Sent);
		Assert.True(skip.player.activeSelf && skip.GOMaincanvas.activeSelf);
		Assert.False(skip.gameObject.activeSelf || skip.skyCamera.activeSelf || skip.skyCamera.GetComponent<ActionCameraNew>().enabled);
		Assert.Equal(new Vector3(5, 50, 5), skip.skyCamera.transform.position);
		// The radio object must be active within 4.1 s of the skip.
		Host.Run(4.1f);
		Assert.True(skip.radioSoundsGO[0].activeSelf);

		// Application.LoadLevel only records the scene as pending, so frames have to run before
		// sceneLoaded fires. This handler respawns the skip script and button, so the checks below
		// run against objects made in the reloaded Level3.
		SceneManager.sceneLoaded += (s, m) => { skip = Skipper(); skipButton = SkipButton(); };
		Application.LoadLevel("Level3");
		Host.Frame();
		Host.Frame();
		Assert.False(skip.gameObject.activeSelf || skip.BinocularCanvas.activeSelf);
		Assert.True(skipButton.enabled && skipButton.GetComponent<Image>().enabled);

		LevelSpecificWorks works = Works();
		Assert.True(works.ActivateThem[0].activeSelf);
		Assert.Equal(new Vector3(1, 2, 3), works.Sniper.transform.position);
		Assert.Equal(new Vector3(0, 90, 0), works.AirCamera.transform.position);
		Assert.Same(works.PlayerPosAerialView.transform, works.AirCamera.GetComponent<ActionCameraNew>().target);
		Assert.Same(works.MissionImage, works.MissionImageGO.sprite);
		// The mission text is typed one letter at a time: "G" shows at 0.07 s and the full "Go" by
		// 0.17 s.
		Host.Run(0.07f);
		Assert.Equal("G", works.MissionTextGO.text);
		Host.Run(0.1f);
		Assert.Equal("Go", works.MissionTextGO.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnotherLevelsSkipOrFlagLeavesTheBriefing ()
	{
		// The skip number and the stored flag both belong to level 2, while the scene is Level3
		// and LoadLevelNow is 3. So neither leaves the briefing, and the skip button stays off.
		BinocAnimSkipBtn.SkipLevelDescNum = 2;
		PlayerPrefs.SetString("Level2SkipShow", "True");
		BinocAnimSkipBtn skip = Skipper();
		Button skipButton = SkipButton();
		Host.Frame();
		Assert.True(skip.gameObject.activeSelf && skip.BinocularCanvas.activeSelf);
		Assert.False(skipButton.enabled);
	}

	[Fact]
	public void HelpOnlyForFirstTimeTouchPlayers ()
	{
		// With gamepad play the checker never shows in 3 s. With FirstTime already set to 1, touch
		// play gets the whole panel destroyed on its first frame.
		FPSInputController.PlayWithTouchControls = false;
		FPSInputController.PlayWithGamepad = true;
		FirstTimeChecker help = Help();
		Host.Run(3);
		Assert.False(help.checker.activeSelf);

		PlayerPrefs.SetInt("FirstTime", 1);
		FPSInputController.PlayWithTouchControls = true;
		help = Help();
		Host.Frame();
		Assert.False(help);
	}

	/// <summary>
	/// Chinese copies MissionTextChinese ("Qu") into message1, while French leaves it at the empty
	/// value Works gave it.
	/// </summary>
	[Theory]
	[InlineData("Chinese", "Qu")]
	[InlineData("French", "")]
	public void MissionTextFollowsTheLanguage (string language, string message)
	{
		PlayerPrefs.SetString("m_Language", language);
		Assert.Equal(message, Works().MissionTextGO.GetComponent<TyperEffectLevel3>().message1);
	}
}
