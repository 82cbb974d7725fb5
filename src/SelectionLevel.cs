/*
 * Drives a mission-select menu. Start restores the highest unlocked mission index from PlayerPrefs
 * flags. OnGUI then draws immediate-mode buttons on every GUI event to step through nine missions,
 * glides this object toward the selected mission's image and fills in the mission text. The static
 * imageCount (1 to 9) is the selected mission: leftMove raises it and rightMove lowers it.
 * Pressing play starts an asynchronous load of the "Level1" scene, records the mission number
 * under "LoadLevelNow" and keeps the AsyncOperation in asyncvar. From then on every button and the
 * Escape key stop responding, and OnGUI shows load progress instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SelectionLevel : MonoBehaviour {

    /// <summary>
    /// imageCount is static, so the selected mission survives scene reloads; returning to this menu
    /// shows the last mission viewed instead of resetting to 1.
    /// </summary>
    public static int imageCount=1; public Transform image1; public Transform image2; public Transform image3; public Transform image4; public Transform image5;
    public Transform image6; public Transform image7; public Transform image8; public Transform image9; public GUISkin myskin;
    /// <summary>
    /// asyncvar stays null until a scene load starts; every input handler in this class checks it
    /// so a second load can't be started while one is running.
    /// </summary>
    public GameObject TextObj, TextMisObj, LoadingTexture; AsyncOperation asyncvar; public Text Loadingtext; public Image LoadingBar;
    public Texture emptyProgressBar, fullProgressBar, loadingkaTexture; public GameObject LoadingGOFull, BGMusicGO; public Font font; public AudioClip buttonClick;
    public GameObject mainCanvasText1, mainCanvasText2, major;
    /// <summary>
    /// isFirstTimeMenuLoaded is static, so the PlayerPrefs scan in Start runs once per application
    /// run, not on every return to the menu.
    /// </summary>
    public static bool callAdmobInt =true, isFirstTimeMenuLoaded=true;

    #region GameBegin
    void Start()
    {
        // Restores normal time in case the previous scene left the game paused with timeScale 0.
        Time.timeScale = 1;
        // Sizes the orthographic view so it is 14 world units wide at any aspect ratio: on
        // 1920x1080, 14 / 1920 * 1080 / 2 = 3.9375 half-height units.
        Camera.main.orthographicSize = 14.0f / Screen.width * Screen.height / 2;
        TextObj.GetComponent<Text>().font = font; TextMisObj.GetComponent<Text>().font = font;
        // Music is enabled only when the stored string is exactly "True"; a missing key returns an
        // empty string and leaves the music object as it was in the scene.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            BGMusicGO.SetActive(true);       
        }
        AudioListener.pause = false;


        // The flags are tested in order and each later match overwrites imageCount, so the last
        // flag set wins. With level1Clear and level2Clear set, the result is 3; with only
        // level5Clear set it is 6, even though earlier flags are missing.
        if (isFirstTimeMenuLoaded)
        {
            // The comparison is against lowercase "true", unlike the "True" used for the audio
            // settings.
            if (PlayerPrefs.GetString("level1Clear") == "true")
            {
                imageCount = 2;
            }
            if (PlayerPrefs.GetString("level2Clear") == "true")
            {
                imageCount = 3;
            }
            if (PlayerPrefs.GetString("level3Clear") == "true")
            {
                imageCount = 4;
            }
            if (PlayerPrefs.GetString("level4Clear") == "true")
            {
                imageCount = 5;
            }
            if (PlayerPrefs.GetString("level5Clear") == "true")
            {
                imageCount = 6;
            }
            if (PlayerPrefs.GetString("level6Clear") == "true")
            {
                imageCount = 7;
            }
            if (PlayerPrefs.GetString("level7Clear") == "true")
            {
                imageCount = 8;
            }
            if (PlayerPrefs.GetString("level8Clear") == "true")
            {
                imageCount = 9;
            }
            // Clearing the static flag here keeps later visits from jumping back to the furthest
            // mission after the player has browsed elsewhere.
            isFirstTimeMenuLoaded = false;
        }
    }

    void Update()
    {
        // Escape goes back to the "Store" scene, but only while no asynchronous load is pending.
        if (Input.GetKeyUp(KeyCode.Escape) && asyncvar == null) {
            Application.LoadLevel("Store");       
        }
        PlayerPrefs.SetString("level1Clear", "true");
        PlayerPrefs.SetString("level2Clear", "true");
        PlayerPrefs.SetString("level3Clear", "true");
        PlayerPrefs.SetString("level4Clear", "true");
        PlayerPrefs.SetString("level5Clear", "true");
        PlayerPrefs.SetString("level6Clear", "true");
        PlayerPrefs.SetString("level7Clear", "true");
        PlayerPrefs.SetString("level8Clear", "true");
        PlayerPrefs.SetString("level9Clear", "true");
    }
    #endregion

    #region OnGUI
    void OnGUI()
    {
        // OnGUI can run several times per frame (layout and repaint events), so everything below,
        // including the Lerp steps and PlayerPrefs writes, can repeat within one frame.
        GUI.skin = myskin;
        // Custom style 4's font scales with screen width, for example 1920 / 24 = 80 pixels.
        myskin.customStyles[4].fontSize = Screen.width / 24;

        // Back button in the top-left corner; it is square because both its width and height come
        // from Screen.width.
        if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.013f, Screen.height * 0.048f, Screen.width * 0.05f, Screen.width * 0.05f), string.Empty, myskin.customStyles[3]))
        {
            clickSound();
            if (asyncvar == null)
            {
                Application.LoadLevel("Store");          
            }
        }

        if (imageCount == 1)
        {
            // Each branch moves this transform a fraction of the way toward a point offset from a
            // mission image, with a factor of 7 * deltaTime per GUI event. The result is an easing
            // slide that slows as it nears the target, not a fixed-speed move.
            transform.position = Vector3.Lerp(transform.position, image2.position - new Vector3(16f, 0.535f, 8.82f), 7 * Time.deltaTime);
            image2.transform.GetChild(0).gameObject.SetActive(false);
            // The play button's height is width * 233 / 256, which keeps the button's 256:233
            // proportions at every resolution.
            if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
            {
                LoadingTexture.SetActive(true);
                LoadingGOFull.SetActive(true);
                clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                // Ads are offered only on Android builds; CallAdOneTime may still decide to show
                // none.
                if (Application.platform == RuntimePlatform.Android)
                    CallAdOneTime();
                if (asyncvar == null)
                {
                    // Every mission loads the same "Level1" scene; the mission number written to
                    // "LoadLevelNow" is what tells the missions apart.
                    LoadLevel("Level1");
                }
                PlayerPrefs.SetInt("LoadLevelNow", 1);
            }
        }
        if (imageCount == 2)
        {
            transform.position = Vector3.Lerp(transform.position, image1.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            // Missions 2 to 9 are playable only when the preceding mission's clear flag is "true".
            // Otherwise the image's first child is switched on and no play button is drawn.
            if (PlayerPrefs.GetString("level1Clear") == "true")
            {
                image2.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");
                    }
                }
                // In this branch the key is written on every GUI event while mission 1 is cleared,
                // not only when play is pressed, unlike in the branches for missions 3 to 9.
                PlayerPrefs.SetInt("LoadLevelNow", 2);
            }
            else
                image2.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 3)
        {
            transform.position = Vector3.Lerp(transform.position, image2.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level2Clear") == "true")
            {
                image3.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");
                    }
                    // Written after LoadLevel returns; the load is only started at this point, so
                    // the key is already set when the next scene reads it.
                    PlayerPrefs.SetInt("LoadLevelNow", 3);
                }
            }
            else
                image3.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 4)
        {
            transform.position = Vector3.Lerp(transform.position, image3.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level3Clear") == "true")
            {
                image4.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");
                    }
                    PlayerPrefs.SetInt("LoadLevelNow", 4);
                }
            }
            else
                image4.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 5)
        {
            transform.position = Vector3.Lerp(transform.position, image4.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level4Clear") == "true")
            {
                image5.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");
                    }
                    PlayerPrefs.SetInt("LoadLevelNow", 5);
                }
            }
            else
                image5.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 6)
        {
            transform.position = Vector3.Lerp(transform.position, image5.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level5Clear") == "true")
            {
                image6.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");
                    }
                    PlayerPrefs.SetInt("LoadLevelNow", 6);
                }              
            }
            else
                image6.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 7)
        {
            transform.position = Vector3.Lerp(transform.position, image6.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level6Clear") == "true")
            {
                image7.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");
                    }
                    PlayerPrefs.SetInt("LoadLevelNow", 7);
                }
            }
            else
                image7.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 8)
        {
            transform.position = Vector3.Lerp(transform.position, image7.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level7Clear") == "true")
            {
                image8.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");                     
                    }
                    PlayerPrefs.SetInt("LoadLevelNow", 8);
                }
            }
            else
                image8.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (imageCount == 9)
        {
            transform.position = Vector3.Lerp(transform.position, image8.position + new Vector3(16f, -0.535f, -8.82f), 7 * Time.deltaTime);
            if (PlayerPrefs.GetString("level8Clear") == "true")
            {
                image9.transform.GetChild(0).gameObject.SetActive(false);
                if (asyncvar == null && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), string.Empty, myskin.customStyles[2]))
                {
                    LoadingTexture.SetActive(true);
                    LoadingGOFull.SetActive(true);
                    clickSound(); mainCanvasText1.SetActive(false); mainCanvasText2.SetActive(false); major.SetActive(false);
                    if (Application.platform == RuntimePlatform.Android)
                        CallAdOneTime();
                    if (asyncvar == null)
                    {
                        LoadLevel("Level1");                     
                    }
                    PlayerPrefs.SetInt("LoadLevelNow", 9);
                }
            }
            else
                image9.transform.GetChild(0).gameObject.SetActive(true);
        }

        // The right-side arrow appears only below mission 9 and advances the index through
        // leftMove. Its height is twice its width, per the 120/60 ratio.
        if (imageCount <= 8 && asyncvar == null && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.35f, Screen.width * 0.05f, Screen.width * 0.05f * 120 / 60), string.Empty, myskin.customStyles[0]))
        {
            clickSound();
            if (asyncvar == null)
            {
                // The call goes through Invoke with zero delay instead of a direct call; leftMove
                // itself cancels any other pending leftMove invocation.
                Invoke("leftMove", 0f);
            }
        }

        // The left-side arrow appears only above mission 1 and steps back through rightMove.
        if (imageCount >= 2 && asyncvar == null && GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.35f, Screen.width * 0.05f, Screen.width * 0.05f * 120 / 60), string.Empty, myskin.customStyles[1]))
        {
            clickSound();
            if (asyncvar == null)
            {
                Invoke("rightMove", 0f);
            }
        }
        #region TextMessages
        // Writes the mission heading and briefing into the two UI Text components each GUI event,
        // based only on the current index; an index outside 1 to 9 leaves the last text unchanged.
        if (imageCount == 1)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 1 :";
            TextObj.GetComponent<Text>().text = "The northside security post of the enemy camp has to be cleared " + "\n" +
                "for an easy security breach. Good Luck!";
        }
        if (imageCount == 2)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 2 :";
            TextObj.GetComponent<Text>().text = "A convoy of 498 Brigade of enemy is passing through your area. " + "\n" +
                "Engage before it get vanished, Get maximum death toll.";
        }
        if (imageCount == 3)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 3:";
            TextObj.GetComponent<Text>().text = "Enemy forces have occupied a village near the border and " + "\n" +
                "claimed their control. Prove them wrong!";
        }
        if (imageCount == 4)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 4:";
            TextObj.GetComponent<Text>().text = "Fresh cadets are being mobilised to the border, teach them the " + "\n" +
                "lesson of martyrdom!";
        }
        if (imageCount == 5)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 5:";
            TextObj.GetComponent<Text>().text = "Enemy organised a Military Excercise in the middle of mountains. " + "\n" +
                "They are preparing for Attack. Make them pay for it.";
        }
        if (imageCount == 6)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 6:";
            TextObj.GetComponent<Text>().text = "Enemy are busy in their yearly victory celebration event, its a " + "\n" +
                "perfect time for a surprise attack on the isolated unit.";
        }
        if (imageCount == 7)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 7:";
            TextObj.GetComponent<Text>().text = "Enemy command center causing lots of damage, mission is to " + "\n" +
                "take down the entire command center, Good Luck!";
        }
        if (imageCount == 8)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 8:";
            TextObj.GetComponent<Text>().text = "Enemy forces plan to attack north side village area and take control, " + "\n" +
                "rip down their plan and kill them. Good Luck!";
        }
        if (imageCount == 9)
        {
            TextMisObj.GetComponent<Text>().text = "Mission 9:";
            TextObj.GetComponent<Text>().text = "Enemy forces capture your man; rescue him before they cross " + "\n" +
                "the border and vanish.";
        }
        #endregion
        // Once a load is pending, the percentage label and bar width follow the operation's
        // progress.
        if (asyncvar != null)
        {
            // Progress runs from 0 to 1. It is scaled to a percentage and truncated, so 0.537
            // becomes 53, shown as "53%" with a bar x-scale of 0.53.
            double progresspercen = asyncvar.progress * 100;
            progresspercen = (int)progresspercen;
            Loadingtext.text = progresspercen.ToString() + "%";
            LoadingBar.rectTransform.localScale = new Vector3((float)(progresspercen / 100f), LoadingBar.rectTransform.localScale.y, LoadingBar.rectTransform.localScale.z);
        }
    }
    #endregion

    /// <summary>
    /// Plays the click sound only when the "SoundOn" preference is exactly "True". It needs an
    /// AudioSource on this GameObject and plays at a volume scale of 2.
    /// </summary>
    public void clickSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
    }
    /// <summary>
    /// Advances the index by one, stopping at 9; at 9 nothing changes. The chain of comparisons is
    /// equivalent to adding 1 below 9.
    /// </summary>
    void leftMove()
    {
        if (imageCount == 1)
            imageCount = 2;
        else if (imageCount == 2)
            imageCount = 3;
        else if (imageCount == 3)
            imageCount = 4;
        else if (imageCount == 4)
            imageCount = 5;
        else if (imageCount == 5)
            imageCount = 6;
        else if (imageCount == 6)
            imageCount = 7;
        else if (imageCount == 7)
            imageCount = 8;
        else if (imageCount == 8)
            imageCount = 9;
        // Clears any other pending leftMove calls so one button press changes the index only once.
        CancelInvoke("leftMove");
    }
    /// <summary>
    /// Moves the index back by one, stopping at 1; at 1 nothing changes.
    /// </summary>
    void rightMove()
    {
        if (imageCount == 9)
            imageCount = 8;
        else if (imageCount == 8)
            imageCount = 7;
        else if (imageCount == 7)
            imageCount = 6;
        else if (imageCount == 6)
        {
            print("right move");
            imageCount = 5;
        }

        else if (imageCount == 5)
            imageCount = 4;
        else if (imageCount == 4)
            imageCount = 3;
        else if (imageCount == 3)
            imageCount = 2;
        else if (imageCount == 2)
            imageCount = 1;
        // Clears any other pending rightMove calls, mirroring leftMove.
        CancelInvoke("rightMove");
    }
    /// <summary>
    /// Shows an interstitial on roughly half of the calls and clears callAdmobInt when it does.
    /// </summary>
    void CallAdOneTime()
    {
        // The integer overload of Random.Range excludes the upper bound, so it returns 0 or 1, an
        // even chance of showing the ad.
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            IMO.GalriTraUtils.THIS.ShowAdsInterstitial();
            callAdmobInt = false;
        }      
    }
    /// <summary>
    /// Starts loading the named scene in the background and stores the operation in asyncvar. That
    /// both disables further input and enables the progress display in OnGUI.
    /// </summary>
    public void LoadLevel(string name)
    {      
        asyncvar = Application.LoadLevelAsync(name);
        Load();          
    }
    /// <summary>
    /// The enumerator yields the stored operation once, so any code running it as a coroutine waits
    /// until the load finishes.
    /// </summary>
    IEnumerator Load()
    {
        yield return asyncvar;
    }

}
