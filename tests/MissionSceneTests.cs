/*
 * Checks the level manager in the mission scene. The LevelLoadNow preference picks which of five
 * level objects is switched on. NextLevelClick reloads the scene at most once per scene start.
 * Each temporary button loads its matching LevelN scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionSceneTests : Scene
{
	public MissionSceneTests () : base("MiddleEastScene")
	{
		// Every scene load is recorded by name in loaded for the asserts at the end.
		SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
	}

	readonly List<string> loaded = new List<string>();

	static LoadLevelManager Spawn () => Host.Spawn<LoadLevelManager>(setup: m => {
		m.Levels = Enumerable.Range(1, 5).Select(i => new GameObject("Level" + i)).ToArray();
		foreach (GameObject level in m.Levels) level.SetActive(false);
	});

	[Fact]
	public void TheStoredLevelIsSwitchedOnAndNextLoadsOncePerSceneStart ()
	{
		// loadedLevelAgain is static and is reset so that a value left by another test cannot
		// block the first reload.
		LoadLevelManager.loadedLevelAgain = false;
		PlayerPrefs.SetInt("LevelLoadNow", 3);
		LoadLevelManager m = Spawn();
		// Value 3 switches on the third object, at index 2, only.
		Assert.Equal(new[] { false, false, true, false, false }, m.Levels.Select(l => l.activeSelf));
		Host.Frame();
		m.NextLevelClick();
		m.NextLevelClick();
		Host.Run(0.1f);
		m = Spawn();
		Host.Frame();
		m.NextLevelClick();
		Host.Run(0.1f);
		// Two clicks on the first spawn plus one on the respawn give exactly two reloads.
		Assert.Equal(new[] { "MiddleEastScene", "MiddleEastScene" }, loaded);

		LoadLevelsTemporarily t = Host.Spawn<LoadLevelsTemporarily>();
		foreach (Action button in new Action[] { t.loadlevel1, t.loadlevel2, t.loadlevel3, t.loadlevel4, t.loadlevel5 }) { button(); Host.Frame(); }
		// Skip(2) drops the two scene reloads, leaving the five button loads in order.
		Assert.Equal(new[] { "Level1", "Level2", "Level3", "Level4", "Level5" }, loaded.Skip(2));
	}
}
