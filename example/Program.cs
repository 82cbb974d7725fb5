// The example start: plays the host's part. It builds the first scene, builds each scene
// the game loads as that scene would hold it, runs frames, and saves the prefs on quit as Unity does.
using System;
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.SceneManagement;

static class Program
{
	static void Main ()
	{
		Host.Reset("QuatanorSplash");
		SceneManager.sceneLoaded += (scene, mode) => {
			Console.WriteLine("scene loaded: " + scene.name);
			if (scene.name == "SplashScreen") Host.Spawn<SplashScreen>();
			else if (scene.name == "Level1") Host.Spawn<BinocAnimSkipBtn>();
			else if (scene.name == "MainMenu_New_backup") Host.Spawn<MenuController>(setup: m => {
				m.gameObject.AddComponent<AudioSource>();
				m.BGMusicGO.AddComponent<AudioSource>();
			});
		};
		Console.WriteLine("prefs file: " + Host.PrefsFile);
		Host.Spawn<QuatanorSplash>();
		for (int i = 0; i < 20 * 60 && Application.loadedLevelName != "Level1" && Application.loadedLevelName != "MainMenu_New_backup"; i++)
			Host.Frame();
		Host.Run(1);
		foreach (string e in AnalyticsEvent.Sent) Console.WriteLine("analytics: " + e);
		foreach (string key in new[] { "LoadLevelNow", "GunEquipped", "ArmourEquipped", "TotalBullets", "TotalHealthKits" })
			Console.WriteLine("pref " + key + " = " + PlayerPrefs.GetInt(key));
		foreach (string key in new[] { "Gun0Bought", "SoundOn", "MusicOn" })
			Console.WriteLine("pref " + key + " = " + PlayerPrefs.GetString(key));
		Console.WriteLine("ended in: " + Application.loadedLevelName);
		PlayerPrefs.Save();
	}
}
