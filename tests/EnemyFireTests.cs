/*
 * Tests enemy gunfire end to end: an enemy plays its Fire clip and spawns bullets and muzzle
 * flashes, bullets fly and strike what their colliders meet, and each hit lowers the player's
 * health until the mission fails. The constructor builds a shared stage for every test: a game
 * controller, a disabled health handler, sound on, and a tagged player with a 1-unit collider at
 * (30, 0, 30). Bullet and Enemy assemble their objects by hand from the parts the scripts look up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyFireTests : Scene
{
	readonly HealthHandler health;
	readonly GameObject player;

	public EnemyFireTests ()
	{
		FPSInputController.firstFire = true;
		PlayerPrefs.SetString("SoundOn", "True");
		Host.Spawn<GameController>("GameController");
		// Spawned disabled; the first test checks that a hit does not enable it.
		health = Host.Spawn<HealthHandler>("HealthHandler", h => h.enabled = false);
		player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(30, 0, 30);
		player.AddComponent<Collider>().radius = 1;
	}

	static GameObject Bullet ()
	{
		GameObject bullet = Host.Prefab("Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>().radius = 0.1f;
		bullet.AddComponent<BulletDamage>();
		return bullet;
	}

	/// <summary>
	/// clipLength sets the length of the Fire clip, which decides how soon the first shot may come.
	/// </summary>
	static FiringScript Enemy (float clipLength) => Host.Spawn<FiringScript>("Enemy", f => {
		var fire = new AnimationClip { name = "Fire", length = clipLength };
		f.gameObject.AddComponent<Animation>().AddClip(fire, "Fire");
		f.gameObject.AddComponent<AudioSource>();
		f.gameObject.AddComponent<EnemypetrolAI>().fireAnim = fire;
		f.BulletPrefab = Bullet();
		f.FireEffectPrefab = Host.Prefab("Flash");
		f.FireEffectPrefab.tag = "Flash";
		f.fireSounds = new[] { new AudioClip() };
	});

	[Fact]
	public void EnemyShootsBulletsThatFlyToThePlayerAndFailTheMissionHitByHit ()
	{
		AudioSource audio = Enemy(1).GetComponent<AudioSource>();
		Host.Run(2.2f);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		// At 2.2 s the bullet is in flight more than 2 units out, and health is still 100. Within
		// the next 0.5 s it hits, taking 25 to leave 75.
		Assert.True(bullet.transform.position.magnitude > 2);
		Assert.Equal(100, health.health);
		Assert.Equal(2, audio.played[0].volumeScale);
		Host.Run(0.5f);
		Assert.False(bullet);
		Assert.Equal(75, health.health);
		Assert.False(health.enabled);
		// Four hits of 25 take health from 100 to 0. The game is then over with timeScale at 0,
		// and exactly four shots have been heard.
		Host.Run(15);
		Assert.True(GameController.isGameOver);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(4, audio.played.Count);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CoverStopsTheBulletsAndTakesTheirMarks ()
	{
		// The wall at (23, 0, 23) lies on the line from the origin to the player at (30, 0, 30),
		// so it is in the bullets' path.
		var cover = new GameObject("Wall") { tag = "Concrete" };
		cover.transform.position = new Vector3(23, 0, 23);
		cover.AddComponent<Collider>().radius = 1;
		Enemy(1).BulletPrefab.GetComponent<BulletDamage>().concreteHit = Host.Prefab("Dust");
		Host.Run(6);
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
		Assert.Equal(100, health.health);
	}

	[Fact]
	public void NoShotBefore15PercentOfTheClipNorMoreOftenThanFireRateAndSilentWithSoundOff ()
	{
		// The player is moved far out of reach. With a 20 s clip, 15 percent is 3 s, so no flash
		// may exist at 2.9 s. By 12 s there must be between 2 and 5 flashes, and with SoundOn
		// False nothing is played.
		PlayerPrefs.SetString("SoundOn", "False");
		player.transform.position = new Vector3(0, 0, 1000);
		AudioSource audio = Enemy(20).GetComponent<AudioSource>();
		Host.Run(2.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Flash"));
		Host.Run(9.1f);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Flash").Length, 2, 5);
		Assert.Empty(audio.played);
	}

	[Fact]
	public void BulletRayAlongItsForwardHitsThePlayerFromAfar ()
	{
		// Within two frames at 60 fps the bullet must be gone, having taken 25 from the player's
		// health.
		GameObject bullet = Object.Instantiate(Bullet(), new Vector3(10, 0, 10), Quaternion.identity);
		Host.Run(2 / 60f);
		Assert.False(bullet);
		Assert.Equal(75, health.health);
	}

	/// <summary>
	/// Adds up the damage passed to ApplyDamage, so the test can read what the prisoner took.
	/// </summary>
	class Hurt : MonoBehaviour { public float taken; void ApplyDamage (float d) => taken += d; }

	[Fact]
	public void BulletsMarkConcreteAndRedRockAndHurtThePrisoner ()
	{
		GameObject prefab = Bullet();
		prefab.GetComponent<BulletDamage>().concreteHit = Host.Prefab("Dust");
		prefab.GetComponent<BulletDamage>().redRockHit = Host.Prefab("Red dust");
		var bullets = new GameObject[3];
		string[] tags = { "Concrete", "RedRock", "Untagged" };
		// The targets stand 5 units apart in x at z = -10. Each bullet starts half a unit in front
		// of its target in +z, so the first dust is expected at (0, 0, -9.5), that bullet's start.
		for (int i = 0; i < 3; i++) {
			var target = new GameObject(i == 2 ? "Prisoner" : "Wall") { tag = tags[i] };
			target.transform.position = new Vector3(i * 5, 0, -10);
			target.AddComponent<Collider>();
			bullets[i] = Object.Instantiate(prefab, target.transform.position + Vector3.forward * 0.5f, Quaternion.identity);
		}
		Hurt prisoner = GameObject.Find("Prisoner").AddComponent<Hurt>();
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, -9.5f), GameObject.Find("Dust(Clone)").transform.position);
		Assert.NotNull(GameObject.Find("Red dust(Clone)"));
		Assert.Equal(10, prisoner.taken);
		Assert.All(bullets, b => Assert.False(b));
		Assert.Equal(100, health.health);
	}

	[Fact]
	public void RocketExplodesOnAnyHitAndBloodiesTheScreenOnAPlayerHit ()
	{
		OnscreenBlood blood = Host.Spawn<OnscreenBlood>("OnScreenBloodEffectTank", b => {
			b.gameObject.AddComponent<Image>().color = new Color(1, 0, 0, 0);
			b.enabled = false;
		});
		// The first rocket starts 5 units from this rock and flies at 10 units per second. The
		// second flies from (25, 0, 25) toward the player at (30, 0, 30). Both must explode by 0.5
		// s, and the player hit turns the screen blood fully opaque. The rocket that hit the
		// player is gone by 0.8 s, the one that hit the rock by 5.3 s, and the blood is switched
		// off by then.
		new GameObject("Rock").AddComponent<Collider>().transform.position = new Vector3(0, 0, -10);
		RocketHitDetection[] rockets = new RocketHitDetection[2];
		for (int i = 0; i < 2; i++)
			rockets[i] = Host.Spawn<RocketHitDetection>("Rocket", r => {
				r.explosionPrefab = Host.Prefab("Boom");
				r.explosionPrefab.tag = "Boom";
				r.gameObject.AddComponent<Collider>();
				r.transform.position = i == 0 ? new Vector3(0, 0, -5) : new Vector3(25, 0, 25);
				r.gameObject.AddComponent<Rigidbody>().velocity = i == 0 ? new Vector3(0, 0, -10) : new Vector3(10, 0, 10);
			});
		Host.Run(0.5f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Boom").Length);
		Assert.True(blood.enabled);
		Assert.Equal(1, blood.GetComponent<Image>().color.a, 1);
		Host.Run(0.3f);
		Assert.False(rockets[1]);
		Assert.True(rockets[0]);
		Host.Run(4.5f);
		Assert.False(rockets[0]);
		Assert.False(blood.enabled);
	}
}
