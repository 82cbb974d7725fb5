/*
 * Enemies makes tagged EnemyRoot objects, and Wave spawns a SoldierActivation holding two inactive
 * enemies of its own. The tests destroy enemies one by one and advance two frames to see when each
 * wave wakes its group and destroys itself, and when it turns on the next wave. A wave named
 * "Third" never wakes, and a FirstSet trigger activates both its enemies when a moving body enters
 * it.
 */
using UnityEngine;
using Xunit;

public class WavesAndTriggersTests : Scene
{
	static GameObject[] Enemies (int count, bool active)
	{
		var enemies = new GameObject[count];
		for (int i = 0; i < count; i++) {
			enemies[i] = new GameObject("Soldier") { tag = "EnemyRoot" };
			enemies[i].SetActive(active);
		}
		return enemies;
	}

	static SoldierActivation Wave (string name, bool active = true) =>
		Host.Spawn<SoldierActivation>(name, s => s.enemiesFirstActivation = Enemies(2, false), active);

	[Fact]
	public void EachWaveWakesItsGroupAndTheNextWaveBelowItsNamesThreshold ()
	{
		GameObject[] first = Enemies(7, true);
		SoldierActivation second = Wave("second 3 Instantiater", false);
		SoldierActivation wave = Wave("First 3 Instantiater");
		wave.nextInstantiator = second.gameObject;
		Host.Frame();
		Assert.False(wave.enemiesFirstActivation[0].activeSelf);
		// Destroying one of the seven starting enemies is enough for the first wave to wake its
		// pair and destroy itself.
		Object.Destroy(first[0]);
		Host.Run(2 / 60f);
		Assert.False(wave);
		Assert.All(wave.enemiesFirstActivation, e => Assert.True(e.activeSelf));
		// Three more removed leaves three of the originals, and the second wave is then switched
		// on.
		for (int i = 1; i < 4; i++) Object.Destroy(first[i]);
		Host.Run(2 / 60f);
		Assert.True(second && second.gameObject.activeSelf);
		// One more removed leaves two originals, and the second wave wakes its pair and destroys
		// itself.
		Object.Destroy(first[4]);
		Host.Run(2 / 60f);
		Assert.False(second);
		Assert.All(second.enemiesFirstActivation, e => Assert.True(e.activeSelf));
	}

	[Fact]
	public void AWaveOfAnyOtherNameNeverWakes ()
	{
		SoldierActivation wave = Wave("Third 3 Instantiater");
		Host.Run(1);
		Assert.True(wave);
		Assert.False(wave.enemiesFirstActivation[1].activeSelf);
	}

	[Fact]
	public void AnythingEnteringTheTriggerWakesBothEnemies ()
	{
		FirstSet set = Host.Spawn<FirstSet>("FirstSet", f => {
			f.gameObject.AddComponent<Collider>().isTrigger = true;
			f.enemy1.SetActive(false);
			f.enemy2.SetActive(false);
		});
		var jeep = new GameObject("Jeep");
		jeep.transform.position = new Vector3(0, 0, -5);
		jeep.AddComponent<Collider>();
		// Starting 5 units away at 5 units per second, the jeep has not triggered by 0.5 s but has
		// by 1 s.
		jeep.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		Host.Run(0.5f);
		Assert.False(set.enemy1.activeSelf);
		Host.Run(0.5f);
		Assert.True(set.enemy1.activeSelf && set.enemy2.activeSelf);
	}
}
