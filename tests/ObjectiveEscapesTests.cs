/*
 * Checks objective characters and a truck that each fail the mission by escaping. The AIs patrol
 * until the first shot, then run along their running points. At the last one they write a failure
 * reason, show the failure canvas, set the game-over and failed-unkilled flags, and freeze the
 * time scale. The level 6 commander also waits for the binocular skip before boarding a
 * helicopter. The truck fails on reaching its target, with Chinese text.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class ObjectiveEscapesTests : Scene
{
	public ObjectiveEscapesTests ()
	{
		// Static flags start with no shot fired and the skip already clicked, and a GameController
		// is present for every test.
		FPSInputController.firstFire = false;
		BinocAnimSkipBtn.skipClicked = true;
		Host.Spawn<GameController>("GameController");
	}

	/// <summary>
	/// Builds one marker object per x value along the x axis.
	/// </summary>
	static GameObject[] Points (params float[] x) => Array.ConvertAll(x, v => new GameObject("Point") { transform = { position = new Vector3(v, 0, 0) } });

	/// <summary>
	/// Host.Spawn is called through reflection because the AI type is a test parameter. The
	/// arguments are a name, no setup and false, so the object starts inactive while its fields are
	/// set. dynamic reaches the fields that the classes share by name.
	/// </summary>
	static dynamic Objective (Type type, GameObject ride)
	{
		dynamic ai = typeof(Host).GetMethod("Spawn").MakeGenericMethod(type).Invoke(null, new object[] { "Objective", null, false });
		ai.gameObject.AddComponent<NavMeshAgent>();
		ai.gameObject.AddComponent<Animation>();
		ai.patrolspeed = 2f;
		ai.runningSpeed = 5f;
		ai.stopDistance = 0.7f;
		ai.waitForNextPoint = 1f;
		ai.StaticAnimations = new[] { new AnimationClip { name = "idle" } };
		// Patrol points lie at x −20 and −30 and running points at 6 and 13. After 1 s at patrol
		// speed 2, the objective is expected to be 1 to 3 units from the origin.
		ai.patrolPoints = Points(-20, -30);
		ai.runningPoints = Points(6, 13);
		ai.CanvasFailedReason.SetActive(false);
		// Level 6 calls its ride Heli; the others call it vehicle.
		if (type == typeof(Level6ObjectiveAI)) ai.Heli = ride; else ai.vehicle = ride;
		ai.gameObject.SetActive(true);
		return ai;
	}

	[Theory]
	[InlineData(typeof(Level2ObjectiveAI), "Agent S has delivered the package !", true)]
	[InlineData(typeof(Level4ObjectiveAI), "Agent X has escaped from the perimeter!", false)]
	[InlineData(typeof(Level5ObjectiveAI), "Commander has fled from the base !", false)]
	[InlineData(typeof(Level6ObjectiveAI), "Terrorist commander has escaped !", true)]
	public void ObjectivePatrolsFleesAfterTheFirstShotAndFailsTheMissionAtItsLastPoint (Type type, string reason, bool rideLeaves)
	{
		var ride = new GameObject("Ride");
		ride.AddComponent<hoMove>().enabled = false;
		// The ride carries both components disabled so that either kind of AI can start it;
		// rideLeaves says whether it should move more than 1 unit.
		ride.AddComponent<level6HelicopterAI>().enabled = false;
		dynamic ai = Objective(type, ride);
		Animation anim = ai.GetComponent<Animation>();
		Host.Run(1);
		Assert.True(anim.IsPlaying("walkAnim"));
		Assert.InRange(((Transform)ai.transform).position.magnitude, 1, 3);
		FPSInputController.firstFire = true;
		Host.Run(1);
		Assert.True(anim.IsPlaying("runAnim"));
		// Twenty seconds of running is enough to reach the last running point at x 13.
		Host.Run(20);
		Assert.Equal(reason, ((Text)ai.objectiveFailReasonText).text);
		Assert.True(((GameObject)ai.CanvasFailedReason).activeSelf);
		Assert.True(GameController.isGameOver && GameController.isMissionFailedUnKilled);
		Assert.Equal(0, Time.timeScale);
		// Only the level 2 and level 6 rides are expected to leave.
		Assert.Equal(rideLeaves, ride.transform.position.magnitude > 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TruckArrivingAtTheBaseHaltsAndFailsTheMissionInChinese ()
	{
		PlayerPrefs.SetString("m_Language", "Chinese");
		Level5ObjectiveTruckAI truck = Host.Spawn<Level5ObjectiveTruckAI>("Truck", t => {
			t.gameObject.AddComponent<hoMove>();
			t.targetPosition.transform.position = new Vector3(0, 0, 12);
		});
		Host.Run(3);
		Vector3 stop = truck.transform.position;
		// The target is at z 12, and the truck is expected to stop between z 11 and 12.
		Assert.InRange(stop.z, 11, 12);
		// The failure comes between 7.1 and 7.4 s, with the truck held at its stopping point.
		Host.Run(4.1f);
		Assert.False(GameController.isGameOver);
		Host.Run(0.3f);
		Assert.Equal(stop, truck.transform.position);
		Assert.Equal("油车已经达到了基地！", truck.objectiveFailReasonText.text);
		Assert.True(truck.CanvasFailedReason.activeSelf && GameController.isMissionFailedUnKilled && Time.timeScale == 0);
		// After the canvas is hidden and time resumed, it must stay hidden, so the failure is not
		// raised a second time.
		truck.CanvasFailedReason.SetActive(false);
		Time.timeScale = 1;
		Host.Run(1);
		Assert.False(truck.CanvasFailedReason.activeSelf);
	}

	[Theory]
	[InlineData(false, 5)]
	[InlineData(true, 10)]
	public void Level6CommanderWaitsForTheSkipThenBoardsTheHelicopterAndFailsAfterWalkingOrRunning (bool shot, float failsAfter)
	{
		// With the skip not clicked, the commander stays at the origin for the first 2 s.
		BinocAnimSkipBtn.skipClicked = false;
		FPSInputController.firstFire = shot;
		var heli = new GameObject("Heli").AddComponent<level6HelicopterAI>();
		heli.enabled = false;
		dynamic ai = Objective(typeof(Level6ObjectiveAI), heli.gameObject);
		ai.patrolPoints = new GameObject[0];
		Host.Run(2);
		Assert.Equal(Vector3.zero, ((Transform)ai.transform).position);
		BinocAnimSkipBtn.skipClicked = true;
		// Frames run until the helicopter is enabled, capped at 3000.
		for (int i = 0; i < 3000 && !heli.enabled; i++) Host.Frame();
		Assert.Equal(128.78f, ((Transform)ai.transform).position.y);
		// Game over is expected between failsAfter − 2.1 and failsAfter − 1.9 s after the
		// helicopter starts, for example 2.9 to 3.1 s when unshot.
		Host.Run(failsAfter - 2.1f);
		Assert.False(GameController.isGameOver);
		Host.Run(0.2f);
		Assert.True(GameController.isGameOver);
	}
}
