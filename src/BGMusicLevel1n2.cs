 using UnityEngine;

public class BGMusicLevel1n2 : MonoBehaviour {

	void Awake () {
		// Persists across scene loads and only plays when the MusicOn preference reads True.
		DontDestroyOnLoad(this.gameObject);
		AudioListener.pause = false;
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			GetComponent<AudioSource> ().enabled = true;
		}

	}

	void Start () {

	}
	
	void Update () {
		// Outside the menu and store scenes, or with music off, the object deactivates itself.
		if ((Application.loadedLevelName == "MainMenu 1" || Application.loadedLevelName == "Store") && PlayerPrefs.GetString ("MusicOn") == "True") {
			GetComponent<AudioSource> ().enabled = true;
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
}
