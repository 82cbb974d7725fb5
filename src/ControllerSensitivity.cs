/*
 * Shows an input settings panel that pauses the game, loads the saved sensitivity into the slider,
 * and enables the gamepad and gyro options based on connected joysticks and the device gyroscope.
 * The chosen input mode is kept in static flags on FPSInputController. If neither flag is set,
 * gamepad is picked when a named joystick exists, otherwise touch. The select buttons and
 * ToggleGyro change those flags while the panel is open. SensitivityOK or SensitivityOKAtPause
 * then saves the slider value, shows or hides OfftheseThings for the chosen mode and closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics.Experimental;

public class ControllerSensitivity : MonoBehaviour {

	public GameObject SliderVal;
	public GameObject GamepadTick;
	public GameObject TouchpadTick;
	public Button GamepadButton;
	public GameObject GamepadConnectedText;
	public GameObject GamepadDisconnectedText;
	public GameObject[] OfftheseThings;
	public GameObject PausePanelGO;
	public Toggle GyroToggleButton;
	public GameObject ActiveGYRO_Label , DeActiveGYRO_Label;
	public GameObject DeactiveSlider;
	public GameObject BaseBox;
	/// <summary>
	/// Stays false until AllowedFireTrue runs after the first SensitivityOK.
	/// </summary>
	public static bool AllowedFire;
	/// <summary>
	/// Static, so each selection analytics event is sent at most once while the process runs,
	/// across scene loads.
	/// </summary>
	public static bool OneTimeSelectionTouchpad;
	public static bool OneTimeSelectionGamepad;

	/// <summary>
	/// Runs each time the panel is shown, so the whole UI state is rebuilt on every open; later
	/// blocks overwrite what earlier blocks set.
	/// </summary>
	public void OnEnable(){

		if(PlayerPrefs.HasKey("PlayerSensitivity")) {
		} else {
			// The default is written only when the key is missing, so the read below always finds
			// a value.
			PlayerPrefs.SetFloat("PlayerSensitivity" , 1.0f);
		}	
		StopAds();		
		// Only SensitivityOK sets timeScale back to 1; SensitivityOKAtPause leaves it unchanged.
		Time.timeScale = 0;		
		SliderVal.GetComponent<Slider>().value = PlayerPrefs.GetFloat("PlayerSensitivity");
		if(SystemInfo.supportsGyroscope) {
			GyroToggleButton.interactable = true;
			ActiveGYRO_Label.SetActive(true);
			DeActiveGYRO_Label.SetActive(false);
		} else {
			GyroToggleButton.interactable = false;
			ActiveGYRO_Label.SetActive(false);
			DeActiveGYRO_Label.SetActive(true);
		}
		SliderVal.SetActive(!GyroToggleButton.isOn);
		DeactiveSlider.SetActive (GyroToggleButton.isOn);

		// Zero entries and an empty first name both count as no gamepad; only the first entry is
		// checked.
		if(Input.GetJoystickNames().Length == 0) {
			GamepadButton.interactable = false;
			GyroToggleButton.interactable = false;
			GamepadConnectedText.SetActive(false);
			GamepadDisconnectedText.SetActive(true);
			GyroToggleButton.gameObject.SetActive(false);
			
		} else {
			string[] controllers = Input.GetJoystickNames();
			Debug.Log (controllers [0]);
			if (controllers [0].ToString().Equals(string.Empty)) {
				GamepadButton.interactable = false;
				GyroToggleButton.interactable = false;
				GamepadConnectedText.SetActive(false);
				GamepadDisconnectedText.SetActive(true);
				GyroToggleButton.gameObject.SetActive(false);
			} else {
				GamepadButton.interactable = true;
				if(SystemInfo.supportsGyroscope) {
					GyroToggleButton.interactable = true;
				}
				GamepadDisconnectedText.SetActive(false);
				GamepadConnectedText.SetActive(true);
				GyroToggleButton.gameObject.SetActive(true);
			}
		}

		// A mode already chosen takes priority: in gamepad mode the button and gyro toggle are
		// re-enabled even if detection above found nothing.
		if(FPSInputController.PlayWithTouchControls == true || FPSInputController.PlayWithGamepad == true) {

			GamepadTick.SetActive(FPSInputController.PlayWithGamepad);
			TouchpadTick.SetActive(FPSInputController.PlayWithTouchControls);

			if(FPSInputController.PlayWithGamepad == true) {
			
				GamepadButton.interactable = true;
				if(SystemInfo.supportsGyroscope) {
					GyroToggleButton.interactable = true;
				}
				GamepadDisconnectedText.SetActive(false);
				GamepadConnectedText.SetActive(true);
				GyroToggleButton.gameObject.SetActive(true);
			}

			if(FPSInputController.PlayWithTouchControls == true) {
				// Touch mode hides the gyro option, as SelectTouchpad does.
				GyroToggleButton.gameObject.SetActive(false);
			}

		} else {
			// not saved yet
			if(Input.GetJoystickNames ().Length == 0) {
				FPSInputController.PlayWithTouchControls = true;
				FPSInputController.PlayWithGamepad = false;
				GamepadConnectedText.SetActive(false);
				GamepadDisconnectedText.SetActive(true);
				GyroToggleButton.gameObject.SetActive(false);
				
			} else {

			string [] controllers = Input.GetJoystickNames();
			Debug.Log (controllers[0]);
			if(controllers[0].ToString().Equals(string.Empty)) {
					FPSInputController.PlayWithTouchControls = true;
					FPSInputController.PlayWithGamepad = false;
					GamepadConnectedText.SetActive(false);
					GamepadDisconnectedText.SetActive(true);
					GyroToggleButton.gameObject.SetActive(false);
					
				} else {
					// A named first joystick makes gamepad the default mode.
					FPSInputController.PlayWithTouchControls = false;
					FPSInputController.PlayWithGamepad = true;
					GamepadDisconnectedText.SetActive(false);
					GamepadConnectedText.SetActive(true);
					GyroToggleButton.gameObject.SetActive(true);
				}
			}

			// The ticks are set after the default is chosen so they show it.
			GamepadTick.SetActive(FPSInputController.PlayWithGamepad);
			TouchpadTick.SetActive(FPSInputController.PlayWithTouchControls);

		}


	}

	void StopAds(){
		if (Application.platform == RuntimePlatform.Android) {
			AdsManager.Instance.hideBanner ();
			AdsManager.Instance.hideLargeBanner ();
		}
	}

	void Start () {
	
	}

	void TimeScaleZero() {
		Time.timeScale = 0;
	}

	void Update () {
	
	}

	public void BackToLevelselction() {
				Application.LoadLevel ("LevelSelectionStarter");
	}

	public void SensitivityOK() {
		PlayerPrefs.SetFloat("PlayerSensitivity" , SliderVal.GetComponent<Slider>().value);
		Time.timeScale = 1;


		// Gamepad mode hides the OfftheseThings objects and touch mode shows them; null entries
		// are skipped.
		if(FPSInputController.PlayWithGamepad == true) {
			for (int i = 0; i < OfftheseThings.Length; i++) {
				if(OfftheseThings[i] != null) {
					OfftheseThings[i].SetActive(false);
				}
			}		
		}

		if(FPSInputController.PlayWithTouchControls == true) {
			for (int i = 0; i < OfftheseThings.Length; i++) {
				if(OfftheseThings[i] != null) {
					OfftheseThings[i].SetActive(true);
				}
			}		
		}

		    // Sent only once per process because the flag is static and never reset in this class.
		    if(FPSInputController.PlayWithTouchControls == true && OneTimeSelectionTouchpad == false) {
					AnalyticsEvent.Custom ("Touchpad Selected!");
					OneTimeSelectionTouchpad = true;
			}

		    if(FPSInputController.PlayWithGamepad == true && OneTimeSelectionGamepad == false) {
					AnalyticsEvent.Custom ("Gamepad Selected!");
					OneTimeSelectionGamepad = true;
			}

		FPSInputController.PlayWithGyrocontrols = GyroToggleButton.isOn;
		BaseBox.SetActive (false);
		// Invoke counts scaled time, and timeScale was just set to 1, so the delay passes in game
		// time before firing is allowed and the panel is deactivated.
		Invoke ("AllowedFireTrue", 0.7f);

	}

	/// <summary>
	/// The pause-menu version leaves timeScale, analytics and AllowedFire unchanged and returns to
	/// the pause panel if one is assigned.
	/// </summary>
	public void SensitivityOKAtPause() {
		PlayerPrefs.SetFloat("PlayerSensitivity" , SliderVal.GetComponent<Slider>().value);
		if(FPSInputController.PlayWithGamepad == true) {
			for (int i = 0; i < OfftheseThings.Length; i++) {
				if(OfftheseThings[i] != null) {
					OfftheseThings[i].SetActive(false);
				}
			}		
		}
		if(FPSInputController.PlayWithTouchControls == true) {
			for (int i = 0; i < OfftheseThings.Length; i++) {
				if(OfftheseThings[i] != null) {
					OfftheseThings[i].SetActive(true);
				}
			}		
		}		

				FPSInputController.PlayWithGyrocontrols = GyroToggleButton.isOn;

		if(PausePanelGO != null) {
			PausePanelGO.SetActive(true);
		}		

		ShowAds();
		gameObject.SetActive(false);
	}

	void ShowAds(){
	}

	public void SelectGamepad() {

		// Logged only when switching from another mode and the event has not been sent yet.
		if(FPSInputController.PlayWithGamepad == false && OneTimeSelectionGamepad == false) {
			AnalyticsEvent.Custom ("Gamepad Selected!");
			OneTimeSelectionGamepad = true;
		}

		FPSInputController.PlayWithTouchControls = false;
		FPSInputController.PlayWithGamepad = true;
		GamepadTick.SetActive(FPSInputController.PlayWithGamepad);
		TouchpadTick.SetActive(FPSInputController.PlayWithTouchControls);
		GyroToggleButton.gameObject.SetActive(true);
	}

	public void SelectTouchpad() {

		if(FPSInputController.PlayWithTouchControls == false && OneTimeSelectionTouchpad == false) {
			AnalyticsEvent.Custom ("Touchpad Selected!");
			OneTimeSelectionTouchpad = true;
		}

		FPSInputController.PlayWithGamepad = false;
		FPSInputController.PlayWithTouchControls = true;
		GamepadTick.SetActive(FPSInputController.PlayWithGamepad);
		TouchpadTick.SetActive(FPSInputController.PlayWithTouchControls);
		// Clears both the toggle and the flag, so touch mode never keeps gyro on.
		GyroToggleButton.isOn = false;
		GyroToggleButton.gameObject.SetActive(false);
		FPSInputController.PlayWithGyrocontrols = false;
	}

	public void ToggleGyro () {
		// The flag updates immediately rather than waiting for confirmation.
		FPSInputController.PlayWithGyrocontrols = GyroToggleButton.isOn;
		SliderVal.SetActive (!GyroToggleButton.isOn);
		DeactiveSlider.SetActive (GyroToggleButton.isOn);
	}

	public void AllowedFireTrue() {
		AllowedFire = true;
		gameObject.SetActive (false);
	}

}
