using UnityEngine;

/// <summary>
/// Loads SceneName after loadTimer seconds, starting the fade one second earlier.
/// </summary>
public class SplashLoadScene : MonoBehaviour
{

    public float loadTimer;

    public string SceneName;

    public GameObject faderBlackGO;

	// Use this for initialization
	void Start () {
	
        Invoke("LoadSceneAfter", loadTimer);
        // If loadTimer is below 1, the fade is scheduled for a negative delay and so runs no later
        // than the load.
        Invoke("StartFadeIn", loadTimer - 1);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void StartFadeIn()
    {
        faderBlackGO.SetActive(true);
    }

    void LoadSceneAfter()
    {
        Application.LoadLevel(SceneName);
    }
}
