/*
 * Runs one long scenario through several pre-combat behaviours that share the static firstFire and
 * GameController flags. Idle clips cycle on per-clip timers, the resolver enables the guns,
 * hide-out effects spawn at set rocks, and ambient sound plays. The same objects are then checked
 * after the first shot and game over. Last, the cigarette smoke and ember objects are checked
 * against the smoking clip's normalized time.
 */
using UnityEngine;
using Xunit;

public class IdleAndFirstShotTests : Scene
{
	[Fact]
	public void IdleCyclesUntilTheFirstShotGunsComeOnASecondAfterEnableSmokeFollowsTheClipEffectsStopAtGameOver ()
	{
		FPSInputController.firstFire = false;
		// Static flags are reset so that earlier tests cannot leak game-over or pause into this
		// one.
		GameController.isPause = GameController.isGameOver = GameController.isMissionComplete = false;
		var idle = Host.Spawn<BeforeFireIdleAnims>(setup: b => {
			b.gameObject.AddComponent<Animation>();
			b.idleAnims = new[] { new AnimationClip { name = "lookAround" }, new AnimationClip { name = "stretch" } };
			// timers pair with idleAnims by index: lookAround plays for 2 s, then stretch for 3 s,
			// then it wraps back to lookAround.
			b.timers = new[] { 2, 3 };
			b.gameObject.AddComponent<AudioSource>();
			b.gameObject.AddComponent<DecreaseMySound>();
		});
		Animation anim = idle.GetComponent<Animation>();
		AudioSource ambience = idle.GetComponent<AudioSource>();
		// Both guns start disabled; by 2.1 s the resolver is expected to have enabled them.
		var resolver = Host.Spawn<FirstFireHitIssueResolver>(setup: r => r.AllGuns = new[] { Gun(), Gun() });
		var smoker = Host.Spawn<SmokingAI>(setup: s => {
			s.gameObject.AddComponent<Animation>().Play("playerSmoking");
			s.SmokeOfCigarette.AddComponent<ParticleSystem>().startSpeed = 3;
		});
		GameObject fx = Host.Prefab("Spark");
		fx.tag = "Fx";
		Host.Spawn<PlayerHideOutEffects>(setup: p => {
			p.AllEffects = new[] { fx };
			// There is one effect prefab and one position, so every spawned Fx object must sit at
			// (4, 0, 9).
			p.effectPositions = new[] { new GameObject("Rock") };
			p.effectPositions[0].transform.position = new Vector3(4, 0, 9);
			p.minTimeInterval = 1; p.maxTimeInterval = 2;
		});

		Host.Frame();
		Assert.True(anim.IsPlaying("lookAround"));
		Assert.All(resolver.AllGuns, g => Assert.False(g.GetComponent<Gun>().enabled));
		Host.Run(2.1f);
		Assert.True(anim.IsPlaying("stretch"));
		Assert.All(resolver.AllGuns, g => Assert.True(g.GetComponent<Gun>().enabled));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Fx"));
		Assert.Equal(new Vector3(4, 0, 9), GameObject.FindGameObjectsWithTag("Fx")[0].transform.position);
		Host.Run(3);
		Assert.True(anim.IsPlaying("lookAround"));
		Assert.Equal(1, ambience.volume);

		// The guns are switched off and the resolver is toggled off and on, so the check further
		// down shows that a re-enabled resolver turns the guns on again even after the first shot
		// and game over.
		foreach (GameObject g in resolver.AllGuns) g.GetComponent<Gun>().enabled = false;
		resolver.enabled = false;
		resolver.enabled = true;
		FPSInputController.firstFire = true;
		GameController.isGameOver = true;
		// The effect count is taken at game over; the final check expects no new effects after it.
		int effects = GameObject.FindGameObjectsWithTag("Fx").Length;
		Host.Run(2.1f);
		// Once firstFire is set, the idle component is expected to remove itself from its object.
		Assert.Null(idle.GetComponent<BeforeFireIdleAnims>());
		Assert.False(anim.IsPlaying("stretch"));
		Host.Run(3);
		// The ambience fades from 1 to about 0.2, after which DecreaseMySound removes itself.
		Assert.InRange(ambience.volume, 0.2f, 0.21f);
		Assert.Null(idle.GetComponent<DecreaseMySound>());
		Assert.All(resolver.AllGuns, g => Assert.True(g.GetComponent<Gun>().enabled));
		Assert.Equal(effects, GameObject.FindGameObjectsWithTag("Fx").Length);

		ParticleSystem smoke = smoker.SmokeOfCigarette.GetComponent<ParticleSystem>();
		// Each tuple gives normalized time, expected startSpeed, puff active and ember active. At
		// 0.25 only the ember shows; at 0.4 the smoke flows at speed 3 with the puff; at 1.2 the
		// clip has passed its end.
		foreach (var (t, speed, puff, ember) in new[] { (0.25f, 0f, false, true), (0.4f, 3f, true, false), (0.87f, 0f, true, false), (1.2f, 3f, false, false) }) {
			smoker.GetComponent<Animation>()["playerSmoking"].normalizedTime = t;
			Host.Frame();
			Assert.Equal((speed, puff, ember), (smoke.startSpeed, smoker.PuffSmoke.activeSelf, smoker.burningObject.activeSelf));
		}
		// Past the clip's end, the smoking animation is expected to be rewound to near its start.
		Assert.InRange(smoker.GetComponent<Animation>()["playerSmoking"].normalizedTime, 0, 0.1f);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Builds a bare gun object whose Gun component starts disabled, so a later enabled state can
	/// only come from the resolver.
	/// </summary>
	static GameObject Gun ()
	{
		var g = new GameObject("Gun");
		g.AddComponent<Gun>().enabled = false;
		return g;
	}
}
