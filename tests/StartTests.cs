/*
 * Follows the start-up scenes. The constructor hooks Build to sceneLoaded, so every scene loaded
 * during a test is recorded and SplashScreen gets its component. A first run from QuatanorSplash
 * reaches Level1 via SplashScreen, sends GameStart and seeds default prefs, while a return visit
 * fades out and loads the main menu. SplashScreen.LoadLevel holds a scene until ActivateScene, and
 * SplashLoadScene fades a second before loading.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Scene
{
	public StartTests () : base("QuatanorSplash")
	{
		SceneManager.sceneLoaded += Build;
	}

	readonly System.Collections.Generic.List<string> loaded = new System.Collections.Generic.List<string>();

	void Build (UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
	{
		loaded.Add(scene.name);
		// Only the SplashScreen scene gets a component spawned; other scenes are just recorded.
		if (scene.name == "SplashScreen") Host.Spawn<SplashScreen>();
	}

	[Fact]
	public void FirstRunSeedsDefaultsAndGoesToLevel1ThenReturnVisitGoesToMenu ()
	{
		Host.Spawn<QuatanorSplash>();
		Host.Run(2);
		Assert.Equal(new[] { "SplashScreen", "Level1" }, loaded);
		Assert.Contains("GameStart", AnalyticsEvent.Sent);
		Assert.Equal(1, PlayerPrefs.GetInt("LoadLevelNow"));
		Assert.Equal("True", PlayerPrefs.GetString("Gun0Bought"));
		Assert.Equal(0, PlayerPrefs.GetInt("GunEquipped"));
		Assert.Equal(10, PlayerPrefs.GetInt("ArmourEquipped"));
		Assert.Equal(25, PlayerPrefs.GetInt("TotalBullets"));
		Assert.Equal(10, PlayerPrefs.GetInt("TotalHealthKits"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));

		Host.Reset("SplashScreen");
		// LoadLevel1First set to 0 takes the return-visit path to the menu instead of Level1.
		PlayerPrefs.SetInt("LoadLevel1First", 0);
		SplashScreen splash = Host.Spawn<SplashScreen>();
		Host.Run(5.5f);
		Assert.True(splash.fadeOutGO.activeSelf);
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		// The fade is showing at 5.5 s, and the menu has loaded by 6.5 s.
		Host.Run(1);
		Assert.Equal("MainMenu_New_backup", Application.loadedLevelName);
	}

	[Fact]
	public void LoadLevelHoldsTheSceneUntilActivated ()
	{
		PlayerPrefs.SetInt("LoadLevel1First", 0);
		SplashScreen splash = Host.Spawn<SplashScreen>();
		splash.LoadLevel("Store");
		Host.Run(1);
		// A second later the scene is still held in QuatanorSplash.
		Assert.Equal("QuatanorSplash", Application.loadedLevelName);
		splash.ActivateScene();
		Host.Frame();
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void SplashLoadSceneFadesASecondBeforeLoading ()
	{
		SplashLoadScene splash = Host.Spawn<SplashLoadScene>(setup: s => {
			s.loadTimer = 3;
			s.SceneName = "Store";
			s.faderBlackGO.SetActive(false);
		});
		// With loadTimer 3, the fader is on by 2.1 s while the scene is still QuatanorSplash, and
		// Store has loaded by 3.1 s.
		Host.Run(2.1f);
		Assert.True(splash.faderBlackGO.activeSelf);
		Assert.Equal("QuatanorSplash", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("Store", Application.loadedLevelName);
	}
}
