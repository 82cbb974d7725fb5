/*
 * Covers what follows an enemy's death. A dead body and blood take the enemy's place and pose,
 * each removed on its own timer, while a tank flagged to stop holds still. The second test checks
 * the timeline of a chosen death animation, its sound, the kill count and the removal of the body.
 */
using UnityEngine;
using Xunit;

public class EnemyDeathTests : Scene
{
	[Fact]
	public void DeadBodyAndBloodReplaceTheEnemyAndTheTankHalts ()
	{
		ChildEnemyDeathCode death = Host.Spawn<ChildEnemyDeathCode>("Tank", d => {
			d.stopTank = true;
			d.gameObject.AddComponent<hoMove>();
			d.enemyToBeDestroyed.transform.position = new Vector3(3, 0, 4);
			d.enemyToBeDestroyed.transform.localScale = new Vector3(2, 2, 2);
			d.DeadBodyReplacement = Host.Prefab("Body");
			d.bloodPrefab = Host.Prefab("Blood");
		});
		Host.Frame();
		Assert.False(death.enemyToBeDestroyed);
		GameObject body = GameObject.Find("Body(Clone)"), blood = GameObject.Find("Blood(Clone)");
		Assert.Equal(new Vector3(3, 0, 4), body.transform.position);
		Assert.Equal(new Vector3(2, 2, 2), body.transform.localScale);
		// The blood goes 1.5 above the enemy's spot, so (3, 0, 4) becomes (3, 1.5, 4).
		Assert.Equal(new Vector3(3, 1.5f, 4), blood.transform.position);
		Vector3 tank = death.transform.position;
		// By 0.2 s the body is gone while the tank has not moved. The blood lasts past 0.2 s but
		// is gone by 0.6 s.
		Host.Run(0.2f);
		Assert.Equal(tank, death.transform.position);
		Assert.False(body);
		Assert.True(blood);
		Host.Run(0.4f);
		Assert.False(blood);
	}

	[Fact]
	public void DeathClipPlaysTheKillCountsAfter1sAndTheBodyGoesAt5s ()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		Host.Spawn<GameController>("GameController");
		RandomDeathAnims dead = Host.Spawn<RandomDeathAnims>("Enemy", r => {
			Animation anim = r.gameObject.AddComponent<Animation>();
			r.deathAnims = new AnimationClip[5];
			for (int i = 0; i < 5; i++) anim.AddClip(r.deathAnims[i] = new AnimationClip { name = "Death" + i }, "Death" + i);
			// Index 2 selects Death2. The clip is playing by 0.9 s, the kill is counted between
			// 0.9 and 1.1 s, and at 4.9 s the clip is held at its end. By 5.1 s the enemy is
			// destroyed.
			r.AnimationofIndex = 2;
			r.gameObject.AddComponent<AudioSource>().enabled = false;
			r.deathSounds = new[] { new AudioClip() };
		});
		Host.Run(0.9f);
		Animation clips = dead.GetComponent<Animation>();
		Assert.True(clips.IsPlaying("Death2"));
		Assert.False(dead.bloodSpreadGO.activeSelf);
		Assert.True(dead.GetComponent<AudioSource>().enabled);
		Assert.Equal(2, dead.GetComponent<AudioSource>().played[0].volumeScale);
		Assert.False(GameController.firstLevelActionCameraFirstEnemy);
		Assert.Equal(0, GameController.enemyKilled);
		Host.Run(0.2f);
		Assert.Equal(1, GameController.enemyKilled);
		Host.Run(3.8f);
		Assert.True(clips.IsPlaying("Death2"));
		Assert.Equal(1, clips["Death2"].normalizedTime);
		Host.Run(0.2f);
		Assert.False(dead);
	}
}
