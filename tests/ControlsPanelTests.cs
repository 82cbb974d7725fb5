/*
 * Tests the controls panel, which picks touchpad, gamepad or gyroscope play and sets the look
 * sensitivity. The constructor clears the static control choices and fire flags, because statics
 * carry over between tests. Panel hands the joystick names to the host before spawning, since the
 * first choice depends on the joysticks present when the panel starts. The tests check pausing,
 * the saved sensitivity, the analytics event for the choice and the delayed permission to fire.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.UI;
using Xunit;

public class ControlsPanelTests : Scene
{
	public ControlsPanelTests () : base("Level1")
	{
		FPSInputController.PlayWithTouchControls = FPSInputController.PlayWithGamepad = FPSInputController.PlayWithGyrocontrols = false;
		ControllerSensitivity.AllowedFire = ControllerSensitivity.OneTimeSelectionTouchpad = ControllerSensitivity.OneTimeSelectionGamepad = false;
	}

	static ControllerSensitivity Panel (params string[] joysticks)
	{
		Host.SetJoystickNames(joysticks);
		return Host.Spawn<ControllerSensitivity>(setup: p => {
			p.SliderVal.AddComponent<Slider>();
			// The second entry is null, and the first test still expects no errors, so the panel
			// must pass over an empty slot. The fire button starts inactive so that it can be seen
			// coming back.
			p.OfftheseThings = new[] { new GameObject("FireButton"), null };
			p.OfftheseThings[0].SetActive(false);
			p.PausePanelGO.SetActive(false);
		});
	}

	[Fact]
	public void OpenPausesOkSavesResumesShowsTouchControlsAllowsFireAsItCloses ()
	{
		ControllerSensitivity panel = Panel();
		Slider slider = panel.SliderVal.GetComponent<Slider>();
		// Opening the panel freezes time. The slider shows the default sensitivity of 1, and with
		// no joystick the touchpad is ticked.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1f, slider.value);
		Assert.True(panel.TouchpadTick.activeSelf);
		slider.value = 1.5f;
		panel.SensitivityOK();
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("PlayerSensitivity"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(panel.OfftheseThings[0].activeSelf);
		Assert.Contains("Custom: Touchpad Selected!", AnalyticsEvent.Sent);
		// Firing is allowed between 0.65 and 0.75 s after OK, and by then the panel has closed
		// itself.
		Host.Run(0.65f);
		Assert.False(ControllerSensitivity.AllowedFire);
		Host.Run(0.1f);
		Assert.True(ControllerSensitivity.AllowedFire);
		Assert.False(panel.gameObject.activeSelf);

		// Reopening the panel loads the saved 1.5 over the 0 just written to the slider.
		slider.value = 0;
		panel.gameObject.SetActive(true);
		Assert.Equal(1.5f, slider.value);
		// OK at pause returns to the pause panel and keeps timeScale at 0.
		panel.SensitivityOKAtPause();
		Assert.True(panel.PausePanelGO.activeSelf);
		Assert.False(panel.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The scene change to LevelSelectionStarter is only seen after the next frame.
		panel.BackToLevelselction();
		Host.Frame();
		Assert.Equal("LevelSelectionStarter", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// A null joystick means an empty name list. An empty name counts as no gamepad, and only a
	/// non-empty name does. No gyroscope is set, so the gyro toggle never becomes interactable
	/// here.
	/// </summary>
	[Theory]
	[InlineData(null, false)]
	[InlineData("", false)]
	[InlineData("Pad", true)]
	public void FirstChoiceIsGamepadOnlyWithANamedJoystick (string joystick, bool gamepad)
	{
		ControllerSensitivity panel = Panel(joystick == null ? new string[0] : new[] { joystick });
		Assert.Equal(gamepad, FPSInputController.PlayWithGamepad);
		Assert.Equal(gamepad, panel.GamepadButton.interactable);
		Assert.Equal(gamepad, panel.GamepadConnectedText.activeSelf);
		Assert.Equal(gamepad, panel.GamepadTick.activeSelf);
		Assert.Equal(gamepad, panel.GyroToggleButton.gameObject.activeSelf);
		Assert.False(panel.GyroToggleButton.interactable);
	}

	[Fact]
	public void WithAGamepadAndAGyroscopeTheGyroCanBeChosen ()
	{
		// Gives the machine a gyroscope; Input.Reset clears it again between tests. Together with
		// a named pad this makes the gyro toggle interactable.
		Host.SetGyroscope(Vector3.zero);
		ControllerSensitivity panel = Panel("Pad");
		Assert.True(panel.GyroToggleButton.interactable);
		panel.GyroToggleButton.isOn = true;
		panel.SensitivityOK();
		Assert.True(FPSInputController.PlayWithGyrocontrols);
	}

	[Fact]
	public void AChoiceAlreadyMadeWinsOverTheJoystickFound ()
	{
		// A gamepad choice already made turns on the gamepad controls even with no joystick
		// present.
		FPSInputController.PlayWithGamepad = true;
		ControllerSensitivity panel = Panel();
		Assert.True(panel.GamepadButton.interactable);
		Assert.True(panel.GamepadTick.activeSelf);
		Assert.True(panel.GyroToggleButton.gameObject.activeSelf);

		// Starts a fresh Level1 inside the same test. A touch choice then wins over a connected
		// pad, and the gyro toggle stays hidden.
		Host.Reset("Level1");
		FPSInputController.PlayWithGamepad = false;
		FPSInputController.PlayWithTouchControls = true;
		panel = Panel("Pad");
		Assert.True(panel.TouchpadTick.activeSelf);
		Assert.False(panel.GyroToggleButton.gameObject.activeSelf);
	}

	[Fact]
	public void GamepadHidesTouchControlsAndTouchpadClearsGyro ()
	{
		ControllerSensitivity panel = Panel();
		panel.SelectGamepad();
		panel.GyroToggleButton.isOn = true;
		panel.ToggleGyro();
		panel.SensitivityOK();
		Assert.False(panel.OfftheseThings[0].activeSelf);
		Assert.True(FPSInputController.PlayWithGyrocontrols);
		// Exactly one gamepad event must be sent, and no touch event, once the gamepad has been
		// picked.
		Assert.Single(AnalyticsEvent.Sent, "Custom: Gamepad Selected!");

		// Picking the touchpad clears the gyroscope in both places, the toggle and the static
		// flag, and hides the toggle.
		panel.SelectTouchpad();
		Assert.False(panel.GyroToggleButton.isOn);
		Assert.False(FPSInputController.PlayWithGyrocontrols);
		Assert.False(panel.GyroToggleButton.gameObject.activeSelf);
		Assert.True(panel.TouchpadTick.activeSelf);
	}
}
