/*
 * Plays one PrisonerAI through its scripted run by flipping shared static flags, destroying the
 * enemy and advancing simulated time. It walks toward its cells while no shot has been fired, runs
 * inside once FPSInputController.firstFire is true, and waits afraid at a cell. After the
 * EnemyRoot object is gone and PrisonerAI.lockBroken is set, it walks out through the opening door
 * to AfterMissionCompletePoint.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class PrisonerTests : Scene
{
	[Fact]
	public void PrisonerWaitsRunsAboutOnceShootingStartsAndWalksOutThroughTheBrokenLock ()
	{
		FPSInputController.firstFire = false;
		// The test destroys this EnemyRoot-tagged object later and then expects lockGO, hidden in
		// setup, to be active.
		var enemy = new GameObject("Enemy") { tag = "EnemyRoot" };
		PrisonerAI prisoner = Host.Spawn<PrisonerAI>("Prisoner", p => {
			p.gameObject.AddComponent<NavMeshAgent>();
			p.gameObject.AddComponent<Animation>();
			p.door.AddComponent<Animation>();
			p.lockGO.SetActive(false);
			p.afraidAnims = new[] { new AnimationClip { name = "afraid" } };
			p.patrolPointsInsidePrison = new GameObject[3];
			for (int i = 0; i < 3; i++)
				(p.patrolPointsInsidePrison[i] = new GameObject("Cell")).transform.position = new Vector3(i + 2, 0, 1);
			p.AfterMissionCompletePoint.transform.position = new Vector3(0, 0, -6);
		});
		Animation anim = prisoner.GetComponent<Animation>();
		Host.Run(0.2f);
		Assert.True(anim.IsPlaying("maleWalk"));
		Assert.Equal(1.54f, Vector3.Distance(prisoner.transform.position, new Vector3(2, 0, 1)), 2);
		FPSInputController.firstFire = true;
		Host.Run(2 / 60f);
		Assert.True(anim.IsPlaying("runInside"));
		Host.Run(1.5f);
		Assert.Contains(prisoner.transform.position, System.Array.ConvertAll(prisoner.patrolPointsInsidePrison, c => c.transform.position));
		Assert.True(anim.IsPlaying("afraid"));
		Object.Destroy(enemy);
		Host.Run(0.5f);
		Assert.True(prisoner.lockGO.activeSelf);
		Vector3 cell = prisoner.transform.position;
		Assert.True(anim.IsPlaying("afraid"));
		PrisonerAI.lockBroken = true;
		Host.Run(0.5f);
		Assert.True(prisoner.door.GetComponent<Animation>().IsPlaying("DoorOpening"));
		Assert.True(anim.IsPlaying("maleWalk"));
		// After 0.5 s of walking out, the prisoner is 0.9 units from where it waited.
		Assert.Equal(0.9f, Vector3.Distance(cell, prisoner.transform.position), 2);
		Host.Run(10);
		Assert.Equal(new Vector3(0, 0, -6), prisoner.transform.position);
		Assert.True(anim.IsPlaying("afraid"));
		Assert.True(prisoner.door.GetComponent<Animation>().IsPlaying("DoorOpening"));
		Assert.Empty(Host.Errors);
	}
}
