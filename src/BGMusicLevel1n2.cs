 using UnityEngine;

public class BGMusicLevel1n2 : MonoBehaviour {

	static GameObject playing;

	void Awake () {
		// Persists across scene loads until its scene loads again and the new copy takes its place.
		// Only plays when the MusicOn preference reads True.
		if (playing != null)
			Destroy (playing);
		playing = this.gameObject;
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
