/*
 * Shows the studio splash, then moves on by one of two paths. After 3 seconds the studio splash
 * fades, and a second later it is hidden. If LoadLevel1First is already saved, a fade shows at 5
 * seconds and MainMenu_New_backup loads at 6.1 seconds. Otherwise first-run defaults are saved and
 * Level1 loads asynchronously with activation held back, and Update releases it once loading is
 * done.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour
{
    AsyncOperation asyncvar;

    public GameObject fadeOutGO;
    bool allowLoadScene;

    public GameObject quatanorSplashGO;
    public GameObject quatanorSplashfader;
    void Start () {

        Invoke("FadeOnQuatanorSplash", 3f);

        allowLoadScene = false;
        if(PlayerPrefs.HasKey("LoadLevel1First"))
        {
			Invoke("ShowFade", 5f);
			Invoke("LoadMainMenuOnly", 6.1f);
        }
		
        else
        {
            Invoke("LoadMainMenu", 0f);
            // AllowLoad runs with no delay, so Level1 activates as soon as it is ready, whether or
            // not the 7.5-second fade has started.
            Invoke("AllowLoad", 0f);
          StartCoroutine(Load("Level1"));
          Invoke("ShowFade", 7.5f);
        }

	
	}
	
	// Update is called once per frame
	void Update () {


        if(asyncvar != null)
        {

            print(asyncvar.progress);
            // While activation is held back, progress stops at 0.9 until allowSceneActivation is
            // set, so 0.9 means loading is finished.
            if(asyncvar.progress >= 0.9f && allowLoadScene == true)
            {
                ActivateScene();
            }
           
        }
	
	}
            

    void AllowLoad()
    {
        allowLoadScene = true;    
    }

    void ShowFade()
    {
        fadeOutGO.SetActive(true);
    }

    void LoadMainMenuOnly()
    {
        Application.LoadLevel("MainMenu_New_backup");
    }

    void LoadMainMenu()
        {
        if(PlayerPrefs.HasKey("LoadLevel1First"))
        {
        }
        else
    {
            // Existing equipment, ammo and kit counts are kept; only missing ones get the defaults
            // of gun 0, armour 10, 25 bullets and 10 health kits, and gun 0 is marked bought.
            PlayerPrefs.SetInt("LoadLevelNow", 1);
            PlayerPrefs.SetString("Gun0Bought", "True");

            if (!PlayerPrefs.HasKey("GunEquipped"))
            {
                PlayerPrefs.SetInt("GunEquipped", 0);
            }
            if (!PlayerPrefs.HasKey("ArmourEquipped"))
            {
                PlayerPrefs.SetInt("ArmourEquipped", 10);
            }
            if (!PlayerPrefs.HasKey("TotalBullets"))
            {
                PlayerPrefs.SetInt("TotalBullets", 25);
            }
            if (!PlayerPrefs.HasKey("TotalHealthKits"))
            {
                PlayerPrefs.SetInt("TotalHealthKits", 10);
            }
            if (PlayerPrefs.GetString("SoundOn") == string.Empty)
            {
                PlayerPrefs.SetString("SoundOn", "True");
            }
            if (PlayerPrefs.GetString("MusicOn") == string.Empty)
            {
                PlayerPrefs.SetString("MusicOn", "True");
            }
        }
	}

    void FadeOnQuatanorSplash()
    {
        quatanorSplashfader.SetActive(true);
        Invoke("OffQuatanorGO", 1f);
    }

    void OffQuatanorGO()
    {
        quatanorSplashGO.SetActive(false);
    }

    public void LoadLevel (string name) 
    {
        StartCoroutine(Load(name));
    }

    IEnumerator Load (string name) 
    {
        asyncvar = Application.LoadLevelAsync(name);
        asyncvar.allowSceneActivation = false;
        yield return asyncvar;
    }

    public void ActivateScene() 
    {
        asyncvar.allowSceneActivation = true;
        // Clearing the handle stops Update from activating again on later frames.
        asyncvar = null;
    }
}
