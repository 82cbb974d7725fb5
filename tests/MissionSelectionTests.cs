/*
 * Tests the operations menu. A first run saves default progress, shows only the first button and
 * starts the music when MusicOn is "True". An operation button loads the mission scene once and
 * sets LevelLoadNow, and Escape or backToStore return to Store. Back is refused while a mission
 * loads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionSelectionTests : Scene
{
	public MissionSelectionTests () : base("MissionSelection")
	{
		// The manager is respawned into ops each time MissionSelection reloads, because the
		// earlier instance belonged to the replaced scene.
		SceneManager.sceneLoaded += (scene, mode) => {
			loaded.Add(scene.name);
			if (scene.name == "MissionSelection") ops = Spawn();
		};
	}

	readonly List<string> loaded = new List<string>();
	SniperOpsManager ops;

	static SniperOpsManager Spawn () => Host.Spawn<SniperOpsManager>(setup: o => {
		o.AllLevelButtons = Enumerable.Range(1, 10).Select(i => new GameObject("Op" + i)).ToArray();
		o.BGmusicGO.SetActive(false);
	});

	[Fact]
	public void FirstRunShowsMissionOneAndAnOperationLoadsTheMissionSceneOnce ()
	{
		PlayerPrefs.SetString("MusicOn", "True");
		SniperOpsManager o = Spawn();
		Host.Frame();
		// On a first run AllLevelsClear is saved as 0 and LevelLoadNow as 1.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("AllLevelsClear"), PlayerPrefs.GetInt("LevelLoadNow")));
		Assert.Same(o.AllLevelButtons[0], o.AllLevelButtons.Single(b => b.activeSelf));
		Assert.True(o.BGmusicGO.activeSelf);

		o.OP3Load();
		o.OP3Load();
		Host.Frame();
		// A frame after the double click, the loading bar reads 0.9, and only one scene load
		// follows.
		Assert.Equal(0.9f, o.LoadingBar.fillAmount);
		Host.Run(0.1f);
		Assert.Equal((3, "MiddleEastScene"), (PlayerPrefs.GetInt("LevelLoadNow"), loaded.Single()));

		Application.LoadLevel("MissionSelection");
		Menu.Escape();
		Host.Run(0.1f);
		Application.LoadLevel("MissionSelection");
		Host.Frame();
		ops.backToStore();
		Host.Run(0.1f);
		Assert.Equal(new[] { "MiddleEastScene", "MissionSelection", "Store", "MissionSelection", "Store" }, loaded);
	}

	[Fact]
	public void BackIsRefusedWhileAMissionLoads ()
	{
		SniperOpsManager o = Spawn();
		Host.Frame();
		o.OP1Load();
		o.backToStore();
		Host.ReleaseKey(KeyCode.Escape);
		Host.Run(0.1f);
		// Only the mission scene is loaded; neither backToStore nor Escape reached Store.
		Assert.Equal(new[] { "MiddleEastScene" }, loaded);
	}
}
