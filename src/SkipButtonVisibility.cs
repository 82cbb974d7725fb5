/*
 * Shows a skip button on a level only when that level's saved skip flag reads True. Awake seeds
 * any missing Level1 to Level9 flags with False and caches the button, its image and the loaded
 * scene name. Start then hides both and turns them back on if the scene is named Level1 to Level9
 * and the matching flag is True. Flags are stored as strings, so only the exact text True counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkipButtonVisibility : MonoBehaviour
{

    private Button myButton;
    private Image myImage;
    public string currentLevel;

    void Awake()
    {
        // Existing flags are never overwritten, so a True saved elsewhere survives; only missing
        // keys get False, which keeps the button hidden on a fresh install.
        if(!PlayerPrefs.HasKey("Level1SkipShow"))
            PlayerPrefs.SetString("Level1SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level2SkipShow"))
            PlayerPrefs.SetString("Level2SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level3SkipShow"))
            PlayerPrefs.SetString("Level3SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level4SkipShow"))
            PlayerPrefs.SetString("Level4SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level5SkipShow"))
            PlayerPrefs.SetString("Level5SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level6SkipShow"))
            PlayerPrefs.SetString("Level6SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level7SkipShow"))
            PlayerPrefs.SetString("Level7SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level8SkipShow"))
            PlayerPrefs.SetString("Level8SkipShow", "False");

        if(!PlayerPrefs.HasKey("Level9SkipShow"))
            PlayerPrefs.SetString("Level9SkipShow", "False");

        // Both components are expected on this same object, because Start disables them and needs
        // them to exist by then.
        myButton = gameObject.GetComponent<Button>();
        myImage = gameObject.GetComponent<Image>();
        // The scene name is read once here, and Start compares it with Level1 to Level9 exactly,
        // so a scene named level1 or Level10 never shows the button.
        currentLevel = Application.loadedLevelName;
        print(PlayerPrefs.GetString("Level1SkipShow"));
    }
	
	// Use this for initialization
	void Start () {

        // The button and its image start hidden; only the current level's "True" flag shows them.
        myButton.enabled = false;
        myImage.enabled = false;

        // Only one branch can run, and each tests the flag of the level whose name matches; any
        // other scene name keeps the button hidden.
        if(currentLevel == "Level1" && PlayerPrefs.GetString("Level1SkipShow") == "True")
        {
            // The button and its image are turned on together, so the button becomes visible and
            // clickable at once; for example, a Level3 scene with Level3SkipShow set to True
            // reaches only the Level3 branch.
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level2" && PlayerPrefs.GetString("Level2SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level3" && PlayerPrefs.GetString("Level3SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level4" && PlayerPrefs.GetString("Level4SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level5" && PlayerPrefs.GetString("Level5SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level6" && PlayerPrefs.GetString("Level6SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level7" && PlayerPrefs.GetString("Level7SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level8" && PlayerPrefs.GetString("Level8SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
        else if(currentLevel == "Level9" && PlayerPrefs.GetString("Level9SkipShow") == "True")
        {
            myButton.enabled = true;
            myImage.enabled = true;
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
