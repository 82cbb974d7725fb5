/*
 * Records every loaded scene name to check where the store's exits lead. Back and Escape each
 * return to MainMenu_New_backup, and two LevelSelectionLoad calls start the fade but load
 * MissionSelection only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreExitsTests : Scene
{
	public StoreExitsTests () : base("Store")
	{
		SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
	}

	readonly List<string> loaded = new List<string>();

	[Fact]
	public void BackAndEscapeGoToTheMenuAndLevelSelectionLoadsOnce ()
	{
		StoreScene.Spawn<StoreController>().BackToMainMenu();
		Host.Frame();
		Assert.Contains("Custom: Store Exit to Main Menu", AnalyticsEvent.Sent);

		Application.LoadLevel("Store");
		Host.Frame();
		StoreScene.Spawn<StoreController>();
		Menu.Escape();
		Host.Frame();

		Application.LoadLevel("Store");
		Host.Frame();
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		s.LevelSelectionLoad();
		s.LevelSelectionLoad();
		// The fade is shown at once, and the scene has changed by 0.2 s.
		Assert.True(s.fadeOutgameobject.activeSelf);
		Host.Run(0.2f);
		Assert.Equal(new[] { "MainMenu_New_backup", "Store", "MainMenu_New_backup", "Store", "MissionSelection" }, loaded);
	}
}
