/*
 * Runs the level-select screen. On start it records completion milestones, seeds progress on a
 * first run, starts music if enabled, and shows only the button for the level stored in
 * LevelLoadNow. The OPnLoad handlers store their level number in LevelLoadNow and start loading
 * MiddleEastScene, while backToStore and the Escape key load Store. Every load goes through
 * LoadLevel, whose handle both blocks a second load and feeds the loading bar each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SniperOpsManager : MonoBehaviour
{
    public GameObject halfLineRightOps;
    public GameObject halfLineLeftOps;
    public GameObject blackImageLoading;
    public GameObject loadingText;


    AsyncOperation asyncvar;

    public GameObject BGmusicGO;
    public GameObject loadingClickMusic;

    public GameObject[] AllLevelButtons;
    public Image LoadingBar;
	// Use this for initialization
	void Start () {
	
        // for time scale changing in between levels
        Time.timeScale = 1f;

        // The checks read LevelLoadNow plus one: a stored 5 sets AllLevelsClear to 1, a stored 7
        // sets it to 2, and any stored value from the button count upward also sets 2.
        if(PlayerPrefs.GetInt("LevelLoadNow") +1 == 6)
        {
            PlayerPrefs.SetInt("AllLevelsClear", 1);
        }
        else if(PlayerPrefs.GetInt("LevelLoadNow") + 1 == 8)
        {
            PlayerPrefs.SetInt("AllLevelsClear", 2);
        }
        else if(PlayerPrefs.GetInt("LevelLoadNow") + 1 >= AllLevelButtons.Length+1)
        {
            PlayerPrefs.SetInt("AllLevelsClear", 2);
        }

        // On a first run LevelLoadNow reads 0, so the checks above set nothing unless the button
        // array is empty, and this block starts progress at level 1.
        if(!PlayerPrefs.HasKey("AllLevelsClear"))
        {
            PlayerPrefs.SetInt("AllLevelsClear", 0);
            PlayerPrefs.SetInt("LevelLoadNow", 1);
            PlayerPrefs.Save();
        }

        if(PlayerPrefs.GetString("MusicOn") == "True")
        {

            BGmusicGO.SetActive(true);
        }

        for(int i=0; i<AllLevelButtons.Length; i++)
        {
            AllLevelButtons[i].SetActive(false);
        }


        // LevelLoadNow is 1-based, so it must lie between 1 and the button count; for example, a
        // stored 3 shows AllLevelButtons[2].
        AllLevelButtons[PlayerPrefs.GetInt("LevelLoadNow")-1].SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {



        if(Input.GetKeyUp(KeyCode.Escape))
        {

            // While a load handle exists, Escape does nothing, so only one scene load is started.
            if(asyncvar == null)
            {
                LoadLevel("Store");
            }

            
        }

        if(asyncvar != null)
        {
            // Progress runs from 0 toward 1 as the load proceeds and fills the bar image by the
            // same fraction.
            LoadingBar.GetComponent<Image>().fillAmount = asyncvar.progress;
        }

	
	}

    public void OpsSelected()
    {
        halfLineLeftOps.SetActive(true);
        halfLineRightOps.SetActive(true);
        blackImageLoading.SetActive(true);
        loadingText.SetActive(true);


    }

    public void OP1Load()
    {
        // The click sound plays only in OP1Load and OP2Load, and only when the object is assigned
        // and music is on.
        if(loadingClickMusic && PlayerPrefs.GetString("MusicOn") == "True")
        {
            loadingClickMusic.SetActive(true);
        }
        PlayerPrefs.SetInt("LevelLoadNow", 1);
        // Only this handler marks FirstTimeInstall as False.
        PlayerPrefs.SetString("FirstTimeInstall","False");
        PlayerPrefs.Save();
        // Every handler saves its level number before this check, so a click during a load still
        // changes LevelLoadNow even though no new load starts.
        if(asyncvar == null)
        {
            LoadLevel("MiddleEastScene");
        }
    }


    public void OP2Load()
    {

        if(loadingClickMusic && PlayerPrefs.GetString("MusicOn") == "True")
        {
            loadingClickMusic.SetActive(true);
        }
        PlayerPrefs.SetInt("LevelLoadNow", 2);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }
    }
    public void OP3Load()
    {

        PlayerPrefs.SetInt("LevelLoadNow", 3);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }
    }
    public void OP4Load()
    {


        PlayerPrefs.SetInt("LevelLoadNow", 4);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }

    }
    public void OP5Load()
    {
        PlayerPrefs.SetInt("LevelLoadNow", 5);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }
    }
    public void OP6Load()
    {
        PlayerPrefs.SetInt("LevelLoadNow", 6);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }
    }
    public void OP7Load()
    {
        PlayerPrefs.SetInt("LevelLoadNow", 7);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }

    }
    public void OP8Load()
    {
        PlayerPrefs.SetInt("LevelLoadNow", 8);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }

    }

    public void OP9Load()
    {
        PlayerPrefs.SetInt("LevelLoadNow", 9);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }

    }

    public void OP10Load()
    {
        PlayerPrefs.SetInt("LevelLoadNow", 10);
        PlayerPrefs.Save();

            if(asyncvar == null)
            {
                LoadLevel("MiddleEastScene");
            }

    }

    public void backToStore()
    {       

        if(asyncvar == null)
        {
            LoadLevel("Store");
        }


    }


    public void LoadLevel (string name) 
    {
        asyncvar = Application.LoadLevelAsync(name);
        Load();
    }

        IEnumerator Load()
    {
        yield return asyncvar;
    }
}
