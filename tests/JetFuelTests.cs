/*
 * Checks that the fuel gauge drains over timeToEndMission seconds. Once it is empty, the jet's
 * controls are disabled, the warning objects appear, the slider and fill read zero, and the jet
 * falls while its roll, pitch and elevator level out. A second test shows that the beep object
 * stays off when the SoundOn preference is "False".
 */
using UnityEngine;
using Xunit;

public class JetFuelTests : Scene
{
	/// <summary>
	/// The jet starts 100 units up, pitched 30, rolled 20, with the elevator at 40, so the later
	/// levelling can be measured; all warnings start hidden.
	/// </summary>
	static FuelDecreaser Jet () => Host.Spawn<FuelDecreaser>("Jet", f => {
		f.gameObject.AddComponent<JetController>();
		f.timeToEndMission = 8;
		f.slider.value = 0.6f;
		f.transform.position = new Vector3(0, 100, 0);
		f.transform.eulerAngles = new Vector3(30, 0, 20);
		f.elevatorGO1.transform.localEulerAngles = new Vector3(40, 0, 0);
		f.buttonHider.SetActive(false);
		f.HealthBlinker.SetActive(false);
		f.FuelBeep.SetActive(false);
	});

	[Fact]
	public void GaugeEmptiesOverTheMissionTimeThenTheJetLosesControlLevelsOutAndSinks ()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		FuelDecreaser jet = Jet();
		Host.Run(2);
		// After 2 of 8 seconds, 1 − 2/8 = 0.75. The fill follows elapsed time, not the slider's
		// starting 0.6.
		Assert.Equal(0.75f, jet.fuelImage.fillAmount, 2);
		Host.Run(5.9f);
		Assert.True(jet.GetComponent<JetController>().enabled);
		Assert.False(jet.HealthBlinker.activeSelf || jet.buttonHider.activeSelf || jet.FuelBeep.activeSelf);
		// At 7.9 s, just before the fuel runs out, the altitude is untouched.
		Assert.Equal(100, jet.transform.position.y);
		Host.Run(3);
		Assert.False(jet.GetComponent<JetController>().enabled);
		Assert.True(jet.HealthBlinker.activeSelf && jet.buttonHider.activeSelf && jet.FuelBeep.activeSelf);
		Assert.Equal(0, jet.slider.value);
		Assert.Equal(0, jet.fuelImage.fillAmount);
		// By 10.9 s the jet has sunk below 50 and its attitude angles have come down into the 1 to
		// 10 degree range.
		Assert.InRange(jet.transform.position.y, 0, 50);
		Assert.InRange(jet.transform.eulerAngles.x, 1, 10);
		Assert.InRange(jet.transform.eulerAngles.z, 1, 10);
		Assert.InRange(jet.elevatorGO1.transform.localEulerAngles.x, 1, 10);
	}

	[Fact]
	public void NoBeepWithSoundOff ()
	{
		PlayerPrefs.SetString("SoundOn", "False");
		FuelDecreaser jet = Jet();
		Host.Run(9);
		Assert.True(jet.HealthBlinker.activeSelf);
		Assert.False(jet.FuelBeep.activeSelf);
	}
}
