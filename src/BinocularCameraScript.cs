using UnityEngine;

public class BinocularCameraScript : MonoBehaviour {

	public GameObject firstTimeCheckerGO;
	
	public GameObject player;
	public GameObject canvas;
	public GameObject BinocularCanvas;
	public GameObject EnvSoundsGO1;
	public GameObject EnvSoundsGO2;
	public GameObject AnimBGSound;
	public GameObject typingSoundGO;
	

	public GameObject GOimpFunctions;
	public GameObject GOplayer;
	public GameObject GOgameController;
	public GameObject GOMaincanvas;
	
	public GameObject envSoundGO1;
	public GameObject envSoundGO2;
	
	public string currentLevel;
	/// <summary>
	/// Starts true so the first OnEnable flips it to false and shows the briefing.
	/// </summary>
	bool on = true;


	void Start () {
		AudioListener.pause = false;
		FPSInputController.firstFire = false;
		currentLevel = Application.loadedLevelName;
	}


	/// <summary>
	/// Each enable toggles state: odd enables hide gameplay and play briefing sound, even enables
	/// restore gameplay.
	/// </summary>
	void OnEnable () {
		on = !on;
		if (on) {
			
			// These objects must be assigned; only EnvSoundsGO2 and firstTimeCheckerGO are checked
			// for null.
			canvas.SetActive (on);
			player.SetActive (on);
			EnvSoundsGO1.SetActive (on);
			if (EnvSoundsGO2) {
				EnvSoundsGO2.SetActive (on);
			}
			AnimBGSound.SetActive (!on);
			typingSoundGO.SetActive (!on);
			GOplayer.SetActive (on);
			GOMaincanvas.SetActive (on);
			GOimpFunctions.SetActive (on);
			GOgameController.SetActive (on);
			if (firstTimeCheckerGO) {
				firstTimeCheckerGO.SetActive (on);
			}
			// A zero-delay Invoke runs the canvas hide and PlayerPrefs write on a later frame.
			Invoke("BinocularCanvasOff",0);
			// The camera is disabled but the object stays active, so OnEnable will not fire again.
			GetComponent<Camera> ().enabled = false;
		} else {
			canvas.SetActive (on);
			player.SetActive (on);
			EnvSoundsGO1.SetActive (on);
			if (EnvSoundsGO2) {
				EnvSoundsGO2.SetActive (on);
			}
			
			AnimBGSound.SetActive (!on);
			

			
			gameObject.SetActive (!on);
			if (firstTimeCheckerGO) {
				firstTimeCheckerGO.SetActive (on);
			}
	}
	}

	void Update () {
	
	}

	public void SkipAnimation () {
		BinocularCanvas.SetActive (false);
		if (gameObject.GetComponent<Animator> ()) {
			gameObject.GetComponent<Animator> ().enabled = false;
		}
		
		if (gameObject.GetComponent<Animation> ()) {
			gameObject.GetComponent<Animation> ().enabled = false;
		}
		canvas.SetActive (true);
		player.SetActive (true);
		typingSoundGO.SetActive (false);
		AnimBGSound.SetActive (false);
		GOplayer.SetActive (true);
		GOMaincanvas.SetActive (true);
		GOimpFunctions.SetActive (true);
		GOgameController.SetActive (true);
		if (envSoundGO1) {
			envSoundGO1.SetActive (true);
		}
		if (envSoundGO2) {
			envSoundGO2.SetActive (true);
		}
		if (firstTimeCheckerGO) {
			firstTimeCheckerGO.SetActive (true);
		}

		// This object is removed 0.2 seconds after the skip.
		Destroy (gameObject, 0.2f);

	}

	/// <summary>
	/// Only scenes Level1 to Level9 record a SkipShow flag; other scenes just hide the canvas.
	/// </summary>
	void BinocularCanvasOff () {
		if (currentLevel == "Level1") {
			PlayerPrefs.SetString ("Level1SkipShow", "True");
		} else if (currentLevel == "Level2") {
			PlayerPrefs.SetString ("Level2SkipShow", "True");
		} else if (currentLevel == "Level3") {
			PlayerPrefs.SetString ("Level3SkipShow", "True");
		} else if (currentLevel == "Level4") {
			PlayerPrefs.SetString ("Level4SkipShow", "True");
		} else if (currentLevel == "Level5") {
			PlayerPrefs.SetString ("Level5SkipShow", "True");
		} else if (currentLevel == "Level6") {
			PlayerPrefs.SetString ("Level6SkipShow", "True");
		} else if (currentLevel == "Level7") {
			PlayerPrefs.SetString ("Level7SkipShow", "True");
		} else if (currentLevel == "Level8") {
			PlayerPrefs.SetString ("Level8SkipShow", "True");
		} else if (currentLevel == "Level9") {
			PlayerPrefs.SetString ("Level9SkipShow", "True");
		}
		BinocularCanvas.SetActive (false);
	}
}
