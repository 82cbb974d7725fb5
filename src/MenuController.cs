/*
 * Runs the main menu: it restores and saves the sound and music choices, switches between the
 * main, settings, info and exit panels, and starts the scene load for play. Preferences are stored
 * in PlayerPrefs as the strings "True" and "False". Start seeds any missing keys, then copies the
 * flags onto the on/off indicator objects, the two transition sound objects and the background
 * music object. The toggle handlers keep the fields, the objects and the prefs in step. Update
 * turns Escape into back navigation, based on which single panel is active, and asyncvar, set by
 * LoadLevel, blocks a second load and the exit dialogue.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics.Experimental;

public class MenuController : MonoBehaviour
{
	public AudioClip buttonClick;
	public GameObject mainMenuPanel;
	public GameObject settingPanel;
	public GameObject lineUpGO;
	public GameObject lineDownGO;
	public GameObject[] forFaderAnimationGO;
	public GameObject settingText;
	public GameObject SoundOnGO;
	public GameObject SoundOffGO;
	public GameObject MusicOnGO;
	public GameObject MusicOffGO;
	public GameObject BGMusicGO;
	
 	/// <summary>
 	/// Kept equal to the "SoundOn" pref, but clickSound reads the pref and not this field, so both
 	/// must change together as ToggleSound does.
 	/// </summary>
 	private bool SoundOn=true;
	private bool MusicOn=true;
	public static bool firstTimeGameStart=true;

	public GameObject infoPanel;
	public GameObject ExitPanel;

	private bool isQuit;
	private bool isSetting;
	
	public GameObject TransitionSoundsetting;
	public GameObject TransitionSoundexit;

	public static bool callAdmobInt = true;

	public GameObject FadeOutGO;

	public GameObject FadeInGO;
	public GameObject HeroGO;
	public AnimationClip HeroFromSitToStandAnim;
	public AnimationClip HeroIdleAnim;
	
	public static bool firstTimeInMenu=true;

	public GameObject removeAdConfirmationDialogue;

	/// <summary>
	/// Null until LoadLevel runs; once it is set, PlayClicked starts no further load and Escape on
	/// the main menu no longer opens the exit dialogue.
	/// </summary>
	private AsyncOperation asyncvar;

	public GameObject FPS_GO;
	/// <summary>
	/// Static, so it keeps its value across scene loads within one run; Awake and FPS_Show_Hide
	/// apply it to the FPS_TEXT object.
	/// </summary>
	public static bool OnFPS;
	void Awake()
	{

		// Looked up by name each time this object wakes, so the saved OnFPS choice is applied
		// again; if no object has that name, nothing changes.
		FPS_GO = GameObject.Find ("FPS_TEXT");
		if(FPS_GO)
		{
			FPS_GO.GetComponent<Text>().enabled = OnFPS;
		}
	}

	public static int UTM_Counter=1;
	public GameObject UTM_DSef;
	public GameObject UTM_KSS;

	public GameObject INAPP_GO;
	public GameObject RemoveAdsBtnGO;


	void Start()
	{

		// The static counter goes up once per Start, so the two promo objects alternate: 1 shows
		// UTM_KSS, 2 shows UTM_DSef, 3 shows UTM_KSS again.
		if(UTM_Counter%2==1)
		{

			UTM_KSS.SetActive(true);


		}
		else
		{

			UTM_DSef.SetActive(true);


		}

		UTM_Counter++;


		// Resets global state so the menu runs at normal speed with audio unpaused, whatever state
		// it was entered with.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		Time.timeScale =1.0f;
		AudioListener.pause=false;


		// GetString returns an empty string for a missing key, so these two checks set both
		// settings to "True" on first run.
		if(PlayerPrefs.GetString("SoundOn")==string.Empty)
		{
			PlayerPrefs.SetString("SoundOn","True");
			SoundOn=true;
		}

		if(PlayerPrefs.GetString("MusicOn")==string.Empty)
		{
			PlayerPrefs.SetString("MusicOn","True");
			MusicOn=true;
		}

		// A stored value other than "True" or "False" matches neither branch, and the flag keeps
		// its initial true.
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			SoundOn=true;
			SoundOffGO.SetActive(false);
			SoundOnGO.SetActive(true);
		}

		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			SoundOn=false;
			SoundOnGO.SetActive(false);
			SoundOffGO.SetActive(true);
		}

		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			MusicOn=true;
			MusicOffGO.SetActive(false);
			MusicOnGO.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("MusicOn")=="False")
		{
			MusicOn=false;
			MusicOnGO.SetActive(false);
			MusicOffGO.SetActive(true);
		}
		PlayerPrefs.Save();
		
		// Applied again from the fields, so the indicators, transition sounds and music follow the
		// flags even when a pref held an unexpected value.
		SoundOnGO.SetActive(SoundOn);
		SoundOffGO.SetActive(!SoundOn);
		MusicOffGO.SetActive(!MusicOn);
		MusicOnGO.SetActive(MusicOn);
		TransitionSoundsetting.SetActive(SoundOn);
		TransitionSoundexit.SetActive(SoundOn);
		BGMusicGO.SetActive(MusicOn);

		// These keys are written only when missing, so values already saved are never overwritten
		// here.
		if(!PlayerPrefs.HasKey("AdsFree"))
		{
			PlayerPrefs.SetString("AdsFree","False");
		}

		if(Application.platform==RuntimePlatform.Android)
		{
			AdsManager.Instance.hideBanner();
		}

		// Hides the fade-out overlay one second after the menu starts.
		Invoke("FadeOutGOOff",1);

		if(!PlayerPrefs.HasKey("RewardedID"))
		{
			PlayerPrefs.SetString("RewardedID","nothing");
		}

		if(!PlayerPrefs.HasKey("GiveReward"))
		{
			PlayerPrefs.SetString("GiveReward","nothing");
		}

	}

	void FadeOutGOOff()
	{
		FadeOutGO.SetActive(false);
	}
	 

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Each branch needs exactly one of the four panels to be active; with any other
			// combination, Escape does nothing.
			if(settingPanel.activeInHierarchy && !mainMenuPanel.activeInHierarchy && !infoPanel.activeInHierarchy && !ExitPanel.activeInHierarchy)
			{

				SettingsOff();

				if(HeroGO)
				HeroGO.SetActive(true);

			}
			else if(!settingPanel.activeInHierarchy && !mainMenuPanel.activeInHierarchy && infoPanel.activeInHierarchy && !ExitPanel.activeInHierarchy)
			{
				InfoCancelClicked();

			}

			else if(mainMenuPanel.activeInHierarchy && !settingPanel.activeInHierarchy && !infoPanel.activeInHierarchy && !ExitPanel.activeInHierarchy)
			{
				// Once a load has started, the dialogue stays closed, but the hero is still
				// hidden.
				if(asyncvar==null)
				{
					ExitDialogueShow();
				}

				if(HeroGO)
				HeroGO.SetActive(false);
				


			}

			else if(ExitPanel.activeInHierarchy && !mainMenuPanel.activeInHierarchy && !infoPanel.activeInHierarchy && !settingPanel.activeInHierarchy)
			{

				ExitPanel.SetActive(false);
				mainMenuPanel.SetActive(true);

				if(HeroGO)
				HeroGO.SetActive(true);

			}
		}
	}






	public void PlayClicked()
	{
		clickSound();

		SelectionLevel.imageCount = 1;

		AnalyticsEvent.FirstInteraction ("Play Button Click"); 

		// Stops repeated taps from starting a second async load; the fade-in and the delayed call
		// below still run on every tap.
		if(asyncvar==null)
		{
			LoadLevel("Store");

		}

			FadeInGO.SetActive(true);
			Invoke("PlaybuttonOneTimeAd",0.5f);



	}
	public void PlaybuttonOneTimeAd()
	{

	}
	public void LoadStore()
	{
		Application.LoadLevel("Store");
	}


	/// <summary>
	/// Plays at volume scale 2 through this object's AudioSource, gated on the saved pref rather
	/// than the SoundOn field.
	/// </summary>
	public void clickSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		}
	}
	public void settingsClicked()
	{
		Debug.Log("DODO----settingsClicked----MenuController");

		Invoke("SettingsPanelBtnsOnOn",2.9f);
		clickSound();


		animationForward();

		mainMenuPanel.SetActive(false);
		settingPanel.SetActive(true);
		if(HeroGO)
		HeroGO.SetActive(false);


		AnalyticsEvent.ScreenVisit("Setting Dialogue");
	}

	public void SettingsOff ()
	{
		MusicSoundAnimatorOn();
		SettingsPanelOff();
	}
	void MusicSoundAnimatorOn()
	{

	}
	public void animationReverse()
	{

	}
	
	public void animationForward()
	{

	}

	/// <summary>
	/// Brings back the main menu and the hero; SettingsOff and Escape from the settings panel both
	/// end here.
	/// </summary>
	void SettingsPanelOff ()
	{

		settingPanel.SetActive(false);
		mainMenuPanel.SetActive(true);

		if(HeroGO)
			HeroGO.SetActive(true);
		
	}
	public void MoreAppsClicked()
	{
		clickSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Brivotia+kiss+Studio");
	}
	
	public void ShareClicked()
	{
 		clickSound();
		SocialNetworks.ShareURL( "Battle in Shadow: Sniper Headshot ",  "https://play.google.com/store/apps/details?id=com.shawdowsniper.headshooter");

		AnalyticsEvent.SocialShare(ShareType.TextOnly, SocialNetwork.Facebook);
	}

	public void FPS_Show_Hide()
	{
		// Flipped before it is applied; the static value carries the choice into later menu loads
		// through Awake.
		OnFPS = !OnFPS;
		if(FPS_GO)
		{
			FPS_GO.GetComponent<Text>().enabled = OnFPS;
		}


	}
	public void ToggleSound()
	{
		// The click plays before the flag flips and reads the old pref, so turning sound off gives
		// a click but turning it back on gives none.
		clickSound();
		SoundOn=!SoundOn;
		SoundOnGO.SetActive(SoundOn);
		SoundOffGO.SetActive(!SoundOn);
		TransitionSoundsetting.SetActive(SoundOn);
		TransitionSoundexit.SetActive(SoundOn);

		if(SoundOn==false)
		{
			PlayerPrefs.SetString("SoundOn","False");
		}
		else if(SoundOn==true)
		{
			PlayerPrefs.SetString("SoundOn","True");
		}

		PlayerPrefs.Save();
	}
	
	public void ToggleMusic()
	{
		clickSound();
		MusicOn=!MusicOn;
		MusicOffGO.SetActive(!MusicOn);
		MusicOnGO.SetActive(MusicOn);
	
		// Switches the whole BGMusicGO object, as Start does, and its AudioSource.
		if(BGMusicGO)
		{
			BGMusicGO.SetActive(MusicOn);
			BGMusicGO.GetComponent<AudioSource>().enabled=MusicOn;
		}
		
		if(MusicOn==false)
		{
			PlayerPrefs.SetString("MusicOn","False");
		}
		else if (MusicOn==true)
		{
			PlayerPrefs.SetString("MusicOn","True");
		}
		PlayerPrefs.Save();
	}

	void SettingsPanelBtnsOnOn()
	{

	}

	public void RemoveAdClicked()
	{
		clickSound ();
	}

	/// <summary>
	/// Asks Android's PackageManager for a launch intent for the package; a null intent, or an
	/// exception from the call, gives false. It uses Android Java interop, and RemoveAdConfirmation
	/// calls it only on Android.
	/// </summary>
	public bool IsAppInstalled(string bundleID) {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		
		
		Debug.Log(" ********LaunchOtherApp ");
		AndroidJavaObject launchIntent = null;
		try
		{
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
		}
		catch (Exception ex)
		{
			Debug.Log("exception"+ex.Message);
		}
		if(launchIntent == null)
			return false;
		else
			return true;
	}
	
	public GameObject NoPlayservicesErrorGO;
	
	public void RemoveAdConfirmation()
	{
		if(Application.platform==RuntimePlatform.Android)
		{
			// On Android the confirmation needs the com.android.vending package, and without it
			// the error object is shown instead; other platforms go straight to the dialogue.
			if(IsAppInstalled("com.android.vending"))
			{

				removeAdConfirmationDialogue.SetActive(true);
			}
			else
			{
				NoPlayservicesErrorGO.SetActive(true);
			}
		}
		else
		{
			removeAdConfirmationDialogue.SetActive(true);
		}
		clickSound(); 


	}

	public void RemoveAdCancel()
	{
		removeAdConfirmationDialogue.SetActive(false);

	}
	public void Buy_RemoveAdsConfirm ()
	{
		INAPP_GO.SetActive(true);
		// The purchase call on the INAPP component runs two seconds after INAPP_GO is activated.
		Invoke ("BuyRemoveAdsNow", 2);
	}

	void BuyRemoveAdsNow ()
	{
		INAPP_GO.GetComponent<INAPP>().BuyNonConsumableRemoveAds();
	}


	public void infoClicked()
	{
		clickSound();
		mainMenuPanel.SetActive(false);
		settingPanel.SetActive(false);
		infoPanel.SetActive(true);
		MusicSoundAnimatorOn();

				// The banner is hidden only when ads have not been removed, and only on Android.
				if(PlayerPrefs.GetString("AdsFree")=="False")
				{
					if(Application.platform==RuntimePlatform.Android)
					{
						AdsManager.Instance.hideBanner();
					}
				}

	}
	/// <summary>
	/// Returns to the settings panel, not the main menu, so Escape from info reaches the main menu
	/// in two presses.
	/// </summary>
	public void InfoCancelClicked()
	{
		clickSound();
		mainMenuPanel.SetActive(false);
		infoPanel.SetActive(false);
		settingPanel.SetActive(true);

	}
	

	public void ExitDialogueShow ()
	{
		mainMenuPanel.SetActive(false);
		ExitPanel.SetActive(true);
		if(HeroGO)
		HeroGO.SetActive(false);

		AnalyticsEvent.ScreenVisit("Quit Dialogue");
	}
	
	/// <summary>
	/// Logs the analytics event before quitting; Application.Quit has no effect in the editor.
	/// </summary>
	public void YesQuit()
	{
		clickSound();

		AnalyticsEvent.GameOver("Yes Quit Button");

		Application.Quit();

	}
	public void NoQuit()
	{
		clickSound();
		ExitPanel.SetActive(false);
		mainMenuPanel.SetActive(true);

		
		if(HeroGO)
		HeroGO.SetActive(true);



		AnalyticsEvent.Custom("NO clicked from Quit dialogue!");

	}



	
	public void HideBothNatives()
	{

	}



	/// <summary>
	/// Each of the four link handlers opens a store page and logs a custom analytics event naming
	/// its button and panel.
	/// </summary>
	public void Open_UTMLink_DeltaeForce()
	{

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.et.alienchicken.attack");


		AnalyticsEvent.Custom("UTMLink Delta eForce From Main Menu");

	
	}
	

	public void Open_UTMLink_KangrooShooting()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.et.alienchicken.attack");


		AnalyticsEvent.Custom("UTMLink Kangroo Survival Shooting From Main Menu");
		
		
	}



	public void ExitPanel_Open_UTMLink_DeltaeForce()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.et.alienchicken.attack");

		
		AnalyticsEvent.Custom("UTMLink Delta eForce From Exit Panel");
		
		
	}
	
	public void ExitPanel_Open_UTMLink_KangrooShooting()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.et.alienchicken.attack");

		
		AnalyticsEvent.Custom("UTMLink Kangroo Survival Shooting From Exit Panel");
		
		
	}

	/// <summary>
	/// Starts loading the named scene in the background; PlayClicked and Update check the stored
	/// operation against null.
	/// </summary>
	public void LoadLevel(string name)
	{
		
		asyncvar = Application.LoadLevelAsync(name);
		
		Load();
		
	}
	
	
	IEnumerator Load()
	{

		yield return asyncvar;
		
		
	}
}
