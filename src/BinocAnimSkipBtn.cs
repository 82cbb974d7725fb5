using UnityEngine;
using UnityEngine.Analytics.Experimental;

public class BinocAnimSkipBtn : MonoBehaviour {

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
	
	public GameObject firstTimeCheckerGO;
	
	public GameObject[] voiceOvers;
	public GameObject skyCamera;
	public static bool skipClicked;

	public GameObject BGgamePlayMusic;

	public GameObject[] radioSoundsGO;
	private int randomRadioSound;

	public GameObject descriptionTimeMusic;
	public GameObject descriptionTypingMusic;

	public string currentLevel;
	/// <summary>
	/// Static, so it survives scene reloads and remembers which level's briefing was skipped.
	/// </summary>
	public static int SkipLevelDescNum;
	public GameObject BinocCamera;
	
	void Awake (){
		// Reset here so the idle animations and briefing logic see a fresh level.
		FPSInputController.firstFire = false;
		if (Application.platform == RuntimePlatform.Android) {
			AdsManager.Instance.hideBanner ();
		}

		// Reloading the same level in one session skips the briefing again without a click.
		if (SkipLevelDescNum == PlayerPrefs.GetInt ("LoadLevelNow")) {
			SkipAnimation ();
		}
	}


	void Start () {
		skipClicked = false;
		PlayerPrefs.SetInt ("LoadLevel1First", 0);
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			if (descriptionTimeMusic)
				descriptionTimeMusic.SetActive (true);

			if (descriptionTypingMusic)
				descriptionTypingMusic.SetActive (true);
		}

		// Gameplay is capped at 40 frames per second from here on.
		Application.targetFrameRate = 40;
		currentLevel = Application.loadedLevelName;
		AnalyticsEvent.LevelStart ("Level " + PlayerPrefs.GetInt ("LoadLevelNow"));
		if (FPSInputController.PlayWithGamepad) {
			AnalyticsEvent.Custom ("Gyro control: " + FPSInputController.PlayWithGyrocontrols);
		}
		// The tutorial start event is sent half a second after the level start event.
		Invoke ("PassStartAnalytics", 0.5f);
		if (Application.platform == RuntimePlatform.Android) {
			AdsManager.Instance.hideBanner ();
		}

	}



		void Update () {

		}


	public void SkipAnimation(){
		// Time scale is forced back to 1 before gameplay objects are switched on.
		Time.timeScale = 1;
		// Recorded so Awake skips automatically next time this level loads.
		SkipLevelDescNum = PlayerPrefs.GetInt ("LoadLevelNow");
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
			if (skyCamera) {
				skyCamera.SetActive (false);
				// The sky camera is parked at its follow target's pose, and its follow script is
				// disabled.
				skyCamera.transform.position = skyCamera.GetComponent<ActionCameraNew> ().target.transform.position;
				skyCamera.transform.eulerAngles = skyCamera.GetComponent<ActionCameraNew> ().target.transform.eulerAngles;
				skyCamera.GetComponent<ActionCameraNew> ().enabled = false;
			}
			if (BinocCamera) {
				BinocCamera.SetActive (false);
			}
				skipClicked = true;
			if (descriptionTimeMusic) {
				descriptionTimeMusic.SetActive (false);
			}

			if (descriptionTypingMusic) {
				descriptionTypingMusic.SetActive (false);
			}

			// Radio chatter starts four seconds after the skip, and only if any sounds are
			// assigned.
			if (radioSoundsGO.Length > 0) {
				Invoke ("RadioSoundOn", 4);
			}

			gameObject.SetActive (false);
				
	
	}

	/// <summary>
	/// Plays one random radio object for its clip length, then reschedules itself.
	/// </summary>
	void RadioSoundOn (){
		randomRadioSound = Random.Range (0, radioSoundsGO.Length);
		radioSoundsGO [randomRadioSound].SetActive (true);
		// Each radio object needs an AudioSource with a clip assigned.
		Invoke ("OffCurrentRadioSound", radioSoundsGO [randomRadioSound].GetComponent<AudioSource> ().clip.length);
		// Integer Range excludes the maximum, so the next chatter comes after 12 to 19 whole
		// seconds.
		Invoke ("RadioSoundOn", Random.Range (12, 20));
	}

	public void PassStartAnalytics(){
		AnalyticsEvent.TutorialStart (" Level " +PlayerPrefs.GetInt("LoadLevelNow"));
	}

	public void PassSkipAnalytics(){
		AnalyticsEvent.TutorialSkip (" Level " +PlayerPrefs.GetInt("LoadLevelNow"));
	}

	void OffCurrentRadioSound (){
		radioSoundsGO [randomRadioSound].SetActive (false);
	}

}
