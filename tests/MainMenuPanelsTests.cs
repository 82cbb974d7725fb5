/*
 * Exercises the main menu controller. The static UTM_Counter picks which promo object shows, and
 * the FPS text can be toggled. Escape steps back from info to settings to main to the exit dialog;
 * quitting works, and the outbound links, share text and analytics events are recorded. Play loads
 * the Store scene only once, and Escape is ignored with two panels open or once a load runs.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.UI;
using Xunit;

public class MainMenuPanelsTests : Scene
{
	public MainMenuPanelsTests () : base("MainMenu_New_backup") {}

	[Fact]
	public void PanelsStepBackPlayLoadsStoreOnceAndLinksOpen ()
	{
		// With the counter at 1, UTM_KSS shows on this start; after the scene reset further down,
		// UTM_DSef shows instead.
		MenuController.UTM_Counter = 1;
		MenuController.OnFPS = false;
		Text fps = new GameObject("FPS_TEXT").AddComponent<Text>();
		MenuController m = Menu.Spawn();
		Host.Frame();
		Assert.True(m.UTM_KSS.activeSelf && !m.UTM_DSef.activeSelf && !fps.enabled);
		m.FPS_Show_Hide();
		Assert.True(fps.enabled);

		m.settingsClicked();
		m.infoClicked();
		Assert.True(m.infoPanel.activeSelf && !m.settingPanel.activeSelf && !m.mainMenuPanel.activeSelf);
		Menu.Escape();
		Assert.True(m.settingPanel.activeSelf && !m.infoPanel.activeSelf);
		Menu.Escape();
		Assert.True(m.mainMenuPanel.activeSelf && !m.settingPanel.activeSelf);
		Menu.Escape();
		Assert.True(m.ExitPanel.activeSelf && !m.mainMenuPanel.activeSelf);
		m.NoQuit();
		Assert.True(m.mainMenuPanel.activeSelf && !m.ExitPanel.activeSelf);
		// Escape from main opens the exit dialog, and a second Escape closes it without quitting.
		Menu.Escape();
		Menu.Escape();
		Assert.True(m.mainMenuPanel.activeSelf && !m.ExitPanel.activeSelf && !Host.QuitRequested);
		m.ExitDialogueShow();
		m.YesQuit();
		Assert.True(Host.QuitRequested);

		m.MoreAppsClicked();
		m.Open_UTMLink_KangrooShooting();
		m.ShareClicked();
		// More apps and the UTM link open URLs; sharing goes through SocialNetworks.Shared
		// instead, so only two URLs are recorded.
		Assert.Equal(2, Host.OpenedUrls.Count);
		Assert.Contains("developer?id=", Host.OpenedUrls[0]);
		Assert.EndsWith("id=com.shawdowsniper.headshooter", SocialNetworks.Shared[^1]);
		foreach (string e in new[] { "ScreenVisit: Setting Dialogue", "Custom: NO clicked from Quit dialogue!", "GameOver: Yes Quit Button", "SocialShare: TextOnly, Facebook" })
			Assert.Contains(e, AnalyticsEvent.Sent);

		int loads = 0;
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += (s, mode) => loads++;
		// A double click must still produce only one scene load, counted by the sceneLoaded
		// handler.
		m.PlayClicked();
		m.PlayClicked();
		Assert.True(m.FadeInGO.activeSelf);
		Host.Run(0.1f);
		Assert.Equal("Store", Application.loadedLevelName);
		Assert.Equal(1, loads);

		Host.Reset("MainMenu_New_backup");
		m = Menu.Spawn();
		Host.Frame();
		Assert.True(m.UTM_DSef.activeSelf && !m.UTM_KSS.activeSelf);
	}

	[Fact]
	public void EscapeDoesNothingWithTwoPanelsOpenOrOnceALoadRuns ()
	{
		MenuController m = Menu.Spawn();
		Host.Frame();
		// Settings is switched on while main stays on, giving two open panels, so Escape must
		// leave both as they are.
		m.settingPanel.SetActive(true);
		Menu.Escape();
		Assert.True(m.settingPanel.activeSelf && m.mainMenuPanel.activeSelf);

		m.settingPanel.SetActive(false);
		m.PlayClicked();
		Host.ReleaseKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(m.mainMenuPanel.activeSelf && !m.ExitPanel.activeSelf);
	}
}
