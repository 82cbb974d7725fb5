/*
 * Drives the short-lived effect scripts together: spreading blood, a fading light, effects removed
 * by a key or a timer, sound that follows the SoundOn pref, and an object removed when another
 * comes near. The second test pins the light's timing with its own delay and fall rate.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : Scene
{
	[Fact]
	public void BloodGrowsThenTurnsOpaqueLightFadesKeysAndTimersAndNearnessRemoveEffects ()
	{
		var blood = Host.Spawn<BloodSpread>(setup: b => b.gameObject.AddComponent<Renderer>().material.color = new Color(1, 0, 0, 0));
		var light = Host.Spawn<csLightControl>();
		var effect = Host.Spawn<DestroyEffect>();
		// SoundOn is switched between the two spawns, so "loud" starts with it set to True and
		// "quiet" with False. Only the first should enable its audio.
		PlayerPrefs.SetString("SoundOn", "True");
		var loud = Host.Spawn<DestroyMe>(setup: d => d.gameObject.AddComponent<AudioSource>().enabled = false);
		PlayerPrefs.SetString("SoundOn", "False");
		var quiet = Host.Spawn<DestroyMe>(setup: d => d.gameObject.AddComponent<AudioSource>().enabled = false);
		var near = Host.Spawn<DestroyWhenNear>();
		near.toBeDestroyed.transform.position = new Vector3(0, 0, 5);

		Host.PressKey(KeyCode.Escape);
		Host.Run(0.65f);
		Assert.True(loud.GetComponent<AudioSource>().enabled);
		Assert.False(quiet.GetComponent<AudioSource>().enabled);
		Assert.True(effect && loud && near.toBeDestroyed);
		Host.Run(0.1f);
		Assert.False(loud || quiet);
		Assert.InRange(light._lihgt.intensity, 0.7f, 0.8f);
		Host.PressKey(KeyCode.X);
		near.transform.position = new Vector3(0, 0, 2.5f);
		Host.Frame();
		Assert.False(effect || near || near.toBeDestroyed);

		Host.Run(2);
		Assert.Equal(0, blood.GetComponent<Renderer>().material.color.a);
		Host.Run(4);
		Assert.Equal(1, blood.GetComponent<Renderer>().material.color.a);
		Host.Run(30);
		Assert.Equal(1.3f, blood.transform.localScale.x, 2);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LightHoldsForDelayThenFallsByDownPerSecondToZeroNotBelow ()
	{
		// With a delay of 2, a fall of 4 per second and intensity 3: at 1.95 s it is still 3. At
		// 2.45 s it has fallen for 0.45 s by 1.8, leaving 1.2. At 3.45 s it would be -2.8 but
		// stops at 0.
		var light = Host.Spawn<csLightControl>(setup: c => { c.Delay = 2; c.Down = 4; c._lihgt.intensity = 3; });
		Host.Run(1.95f);
		Assert.Equal(3, light._lihgt.intensity);
		Host.Run(0.5f);
		Assert.InRange(light._lihgt.intensity, 1.1f, 1.3f);
		Host.Run(1);
		Assert.Equal(0, light._lihgt.intensity);
	}
}
