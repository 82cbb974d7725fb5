/*
 * Menu.Spawn builds a MenuController as the main menu scene would have it, with audio sources, its
 * side panels hidden and the billing object off. The tests check that the sound and music toggles
 * write "SoundOn" and "MusicOn", switch their on/off objects, and are read back by a new menu
 * after Host.Reset. BGMusicLevel1n2 follows the music setting and scene loads.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu as its scene holds it: only the main panel showing, billing off.</summary>
static class Menu
{
	public static MenuController Spawn () => Host.Spawn<MenuController>(setup: m => {
		m.gameObject.AddComponent<AudioSource>();
		m.BGMusicGO.AddComponent<AudioSource>();
		foreach (GameObject g in new[] { m.settingPanel, m.infoPanel, m.ExitPanel, m.removeAdConfirmationDialogue, m.UTM_KSS, m.UTM_DSef, m.FadeInGO, m.INAPP_GO }) g.SetActive(false);
		m.INAPP_GO.AddComponent<INAPP>();
	});

	public static void Escape ()
	{
		// Press and release each get their own frame, so the key is seen going down on one frame
		// and up on the next.
		Host.PressKey(KeyCode.Escape); Host.Frame();
		Host.ReleaseKey(KeyCode.Escape); Host.Frame();
	}
}

public class SoundAndMusicTests : Scene
{
	public SoundAndMusicTests () : base("MainMenu 1") {}

	/// <summary>
	/// The AudioSource starts disabled, so the assertion after the first frame shows
	/// BGMusicLevel1n2 enables it when music is on.
	/// </summary>
	static BGMusicLevel1n2 Music () => Host.Spawn<BGMusicLevel1n2>(setup: b => b.gameObject.AddComponent<AudioSource>().enabled = false);

	[Fact]
	public void SwitchesRestoreToggleAndSaveAndMenuMusicFollowsThem ()
	{
		MenuController m = Menu.Spawn();
		BGMusicLevel1n2 bg = Music();
		Host.Frame();
		Assert.Equal(("True", "True"), (PlayerPrefs.GetString("SoundOn"), PlayerPrefs.GetString("MusicOn")));
		Assert.True(m.SoundOnGO.activeSelf && !m.SoundOffGO.activeSelf && m.MusicOnGO.activeSelf && m.BGMusicGO.activeSelf);
		Assert.True(bg.gameObject.activeSelf && bg.GetComponent<AudioSource>().enabled);

		// Two sound toggles leave exactly one recorded click on the menu's AudioSource.
		var clicks = m.GetComponent<AudioSource>().played;
		m.ToggleSound();
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(m.SoundOffGO.activeSelf && !m.SoundOnGO.activeSelf && !m.TransitionSoundsetting.activeSelf);
		m.ToggleSound();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Single(clicks);

		m.ToggleMusic();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.True(m.MusicOffGO.activeSelf && !m.BGMusicGO.GetComponent<AudioSource>().enabled);
		Host.Frame();
		// The background music object goes inactive on the frame after music is turned off.
		Assert.False(bg.gameObject.activeSelf);

		// PlayerPrefs survive Host.Reset, so the new menu reads MusicOn as "False" and starts with
		// music off.
		Host.Reset("MainMenu 1");
		m = Menu.Spawn();
		Host.Frame();
		Assert.True(m.SoundOnGO.activeSelf && m.MusicOffGO.activeSelf && !m.MusicOnGO.activeSelf && !m.BGMusicGO.activeSelf);
		m.ToggleMusic();
		Assert.True(m.BGMusicGO.activeSelf && m.BGMusicGO.GetComponent<AudioSource>().enabled);
		bg = Music();
		m.PlayClicked();
		Host.Run(0.1f);
		Assert.True(Application.loadedLevelName == "Store" && bg.gameObject.activeSelf && bg.GetComponent<AudioSource>().enabled);
		Application.LoadLevel("Level1");
		Host.Frame();
		// Loading Level1 deactivates the music object without destroying it.
		Assert.True(bg && !bg.gameObject.activeSelf);
		Application.LoadLevel("MainMenu 1");
		Host.Frame();
		BGMusicLevel1n2 again = Music();
		Host.Frame();
		// Back on the menu, the older music object is destroyed and the newly spawned one stays
		// active.
		Assert.True(!bg && again.gameObject.activeSelf);
	}
}
