/*
 * Drives the level-selection carousel by clicking at screen coordinates on its GUI. The arrows
 * change the static imageCount and the mission title and briefing, and stop at missions 1 and 9.
 * Launch saves the level number, shows the loading screen and loads Level1. Escape or the back
 * button returns to Store. After a launch, further clicks and Escape are ignored.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionCarouselTests : Scene
{
	public MissionCarouselTests () : base("LevelSelection") {}

	/// <summary>
	/// Fixed screen positions for the forward arrow, backward arrow, launch button and back button.
	/// </summary>
	static readonly Vector2 Forward = new Vector2(1776, 474), Backward = new Vector2(144, 474), Launch = new Vector2(1740, 920), Back = new Vector2(72, 100);

	static SelectionLevel Spawn (int page, bool firstVisit = false)
	{
		// imageCount is static, so setting it before spawning chooses the starting page.
		SelectionLevel.imageCount = page;
		SelectionLevel.isFirstTimeMenuLoaded = firstVisit;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		return Host.Spawn<SelectionLevel>(setup: l => {
			l.gameObject.AddComponent<AudioSource>();
			l.TextObj.AddComponent<Text>(); l.TextMisObj.AddComponent<Text>();
			l.myskin.customStyles = Enumerable.Range(0, 5).Select(i => new GUIStyle()).ToArray();
			foreach (Transform image in new[] { l.image1, l.image2, l.image3, l.image4, l.image5, l.image6, l.image7, l.image8, l.image9 })
				new GameObject("lock").transform.SetParent(image);
			l.LoadingTexture.SetActive(false); l.LoadingGOFull.SetActive(false);
		});
	}

	/// <summary>
	/// Two frames pass after each click before any assert runs.
	/// </summary>
	static void Click (Vector2 at) { Host.Click(at); Host.Frame(); Host.Frame(); }

	static string Title (SelectionLevel l) => l.TextMisObj.GetComponent<Text>().text;

	[Fact]
	public void ArrowsPageBriefingsAndLaunchLoadsLevel1WithProgress ()
	{
		PlayerPrefs.SetString("level1Clear", "true");
		PlayerPrefs.SetString("level2Clear", "true");
		SelectionLevel l = Spawn(1, true);
		Host.Frame();
		// With levels 1 and 2 cleared on a first visit, the carousel opens on mission 3 even
		// though page 1 was set. Titles are compared exactly, spacing included.
		Assert.Equal((3, "Mission 3:"), (SelectionLevel.imageCount, Title(l)));
		Click(Backward);
		Assert.Equal("Mission 2 :", Title(l));
		Assert.StartsWith("A convoy of 498 Brigade", l.TextObj.GetComponent<Text>().text);
		Click(Forward);
		Click(Forward);
		Assert.Equal("Mission 4:", Title(l));
		Assert.False(l.image4.GetChild(0).gameObject.activeSelf);

		Host.Click(Launch);
		Host.Frame();
		Assert.True(l.LoadingTexture.activeSelf && l.LoadingGOFull.activeSelf && !l.major.activeSelf);
		// Launching mission 4 saves 4 in LoadLevelNow yet loads the scene Level1, so the level
		// number reaches the next scene through the preference.
		Assert.Equal(4, PlayerPrefs.GetInt("LoadLevelNow"));
		Host.Frame();
		// One frame later the progress reads 90% and the bar's x scale is 0.9.
		Assert.Equal(("90%", 0.9f), (l.Loadingtext.text, l.LoadingBar.rectTransform.localScale.x));
		Host.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);

		Host.Reset("LevelSelection");
		Spawn(4);
		Menu.Escape();
		Host.Frame();
		Assert.Equal("Store", Application.loadedLevelName);
		Host.Reset("LevelSelection");
		Spawn(4);
		Host.Frame();
		Click(Back);
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsStopAtTheFirstAndLastMission ()
	{
		SelectionLevel l = Spawn(8);
		Host.Frame();
		Click(Forward);
		Click(Forward);
		Assert.Equal((9, "Mission 9:"), (SelectionLevel.imageCount, Title(l)));
		// The page is jumped to 2, then two backward clicks are made, to show the count stops at 1
		// rather than 0.
		SelectionLevel.imageCount = 2;
		Click(Backward);
		Click(Backward);
		Assert.Equal(1, SelectionLevel.imageCount);
	}

	[Fact]
	public void OnceLaunchedNoOtherButtonOrEscapeActs ()
	{
		Spawn(1);
		Host.Frame();
		Host.Click(Launch);
		Host.Frame();
		Host.ReleaseKey(KeyCode.Escape);
		Host.Click(Forward);
		Host.Frame();
		Host.Frame();
		Assert.Equal(("Level1", 1), (Application.loadedLevelName, SelectionLevel.imageCount));
	}
}
