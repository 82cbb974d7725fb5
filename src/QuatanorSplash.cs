/*
 * Waits one second after start, then begins an asynchronous load of the SplashScreen scene, and
 * sends a game-start analytics event at start; ShowFade turns on the fade object when invoked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.Analytics.Experimental;

public class QuatanorSplash : MonoBehaviour
{
    AsyncOperation asyncvar;

    public GameObject fadeInGO;



    // Use this for initialization
    void Start()
    {
        Invoke("LoadSplashScreen", 1f);

        // Send "Game Start" custom event
        AnalyticsEvent.GameStart(null);

    }

    // Update is called once per frame
    void Update () {
	
	}

    void ShowFade()
    {
        fadeInGO.SetActive(true);
    }

    void LoadSplashScreen()
    {
        // The null check means a repeated call leaves the load already under way alone.
        if (asyncvar == null)
        {
            LoadLevel("SplashScreen");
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
