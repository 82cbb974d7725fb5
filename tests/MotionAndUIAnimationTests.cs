/*
 * Runs several decorative motion and UI scripts for 240 frames. It checks their turned angles, the
 * alpha range of a pulsing button, the scale range of the play button, and the loading bar easing
 * toward full. It also checks the flipper and ramp values and that SoundOn enables the parent
 * ship's audio source.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MotionAndUIAnimationTests : Scene
{
	[Fact]
	public void ThingsTurnAndFlipOnTheirTimersButtonsPulseAndTheBarEasesToFull ()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		var ship = new GameObject("Ship");
		ship.AddComponent<AudioSource>().enabled = false;
		var rotor = Host.Spawn<Rotateobject>(setup: r => { r.speed = 45; r.transform.SetParent(ship.transform); });
		var swarm = Host.Spawn<SwarmCenter>(setup: s => s.speed = -30);
		var flipper = Host.Spawn<RotateAroundAxis_Randomly>(setup: r => r.y_Axis = 30);
		var ramp = Host.Spawn<RotateAroundAxis_Randomly>(setup: r => r.FirstWayOfAnimationg = true);
		var fader = Host.Spawn<ButtonsAlphaFader>(setup: f => { f.gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f); f.minAlphaValue = 0.2f; f.maxAlphaValue = 0.8f; });
		var play = Host.Spawn<PlayBtnCustomAnim>();
		var bar = Host.Spawn<LoadingBarCode>(setup: b => b.transform.localScale = new Vector3(0, 1, 1));

		Host.Frame();
		Assert.True(ship.GetComponent<AudioSource>().enabled);
		float r0 = Heading(rotor), s0 = Heading(swarm), f0 = Heading(flipper);
		float aMin = 1, aMax = 0, pMin = 2, pMax = 0;
		// The expected angles imply a 1/60 s frame: 239 frames give 3.983 s, so the rotor at 45°/s
		// turns 179.25°, the swarm at −30°/s wraps to 360 − 119.5, and the flipper at 30 turns
		// 119.5°.
		for (int i = 0; i < 239; i++) {
			Host.Frame();
			float a = fader.GetComponent<Image>().color.a, p = play.transform.localScale.x;
			(aMin, aMax, pMin, pMax) = (System.Math.Min(aMin, a), System.Math.Max(aMax, a), System.Math.Min(pMin, p), System.Math.Max(pMax, p));
		}
		Assert.Equal(179.25, Turned(rotor, r0), 0.5);
		Assert.Equal(360 - 119.5, Turned(swarm, s0), 0.5);
		Assert.Equal(119.5, Turned(flipper, f0), 0.5);
		Assert.InRange(aMin, 0.15f, 0.2f);
		Assert.InRange(aMax, 0.8f, 0.85f);
		Assert.InRange(pMax, 1.05f, 1.07f);
		Assert.InRange(pMin, 0.99f, 1.01f);
		// After about 4 s the bar is near a third of full; after 60 more seconds it is near 1.
		Assert.InRange(bar.transform.localScale.x, 0.32f, 0.34f);
		Assert.Equal(400, ramp.y_Axis, 1.0);

		Host.Run(0.1f);
		// Within another 0.1 s the flipper's y_Axis is expected to flip sign from 30 to −30.
		Assert.Equal(-30, flipper.y_Axis);
		Host.Run(8);
		Assert.Equal(793, ramp.y_Axis, 5.0);
		Host.Run(60);
		Assert.InRange(bar.transform.localScale.x, 0.99f, 1);
	}

	static float Heading (Component c) => c.transform.localEulerAngles.y;
	/// <summary>
	/// Wraps the heading change into [0, 360), so a negative turn reads as 360 minus its size.
	/// </summary>
	static float Turned (Component c, float from) => Mathf.Repeat(Heading(c) - from, 360);
}
