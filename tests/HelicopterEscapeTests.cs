/*
 * Checks the helicopter escape chain. A soldier sent to his boarding point hides himself and
 * starts the rotor. About 2.5 to 3 seconds later the helicopter starts flying its three points,
 * and reaching the last one sets the static game-over and failed-unkilled flags. A marker
 * collider, tagged midway through, checks that the commander info panel is switched back on.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class HelicopterEscapeTests : Scene
{
	[Fact]
	public void SoldierReachingTheHelicopterStartsTheRotorAndItFliesThePathToFailTheMission ()
	{
		// These static flags outlive a test, so they are cleared first.
		GameController.isGameOver = GameController.isMissionFailedUnKilled = false;
		FlyHeliAtPath heli = Host.Spawn<FlyHeliAtPath>("Heli", h => {
			h.enabled = false;
			h.heliMovmentSpeed = 10;
			h.transform.position = new Vector3(10, 0, 0);
			h.gameObject.AddComponent<Rigidbody>();
			h.BaseCommanderInfo.SetActive(false);
			h.targetPoints = new GameObject[3];
			for (int i = 0; i < 3; i++)
				(h.targetPoints[i] = new GameObject("Point")).transform.position = new Vector3(10, 10, i * 30);
		});
		var mark = new GameObject("Mark");
		mark.transform.position = new Vector3(10, 10, 40);
		mark.AddComponent<Collider>().radius = 2;
		SoldierReachHeli soldier = Host.Spawn<SoldierReachHeli>("Soldier", s => {
			s.heliSoldier.transform.position = new Vector3(0, 0, 3);
			s.Heli = heli.gameObject;
			s.rotator.AddComponent<StartHeli>().enabled = false;
			// The destination is the boarding point itself, so the soldier is expected to arrive
			// within the first second.
			s.gameObject.AddComponent<NavMeshAgent>().destination = s.heliSoldier.transform.position;
		});
		Host.Run(1);
		Assert.False(soldier.heliSoldier.activeSelf);
		Assert.True(soldier.rotator.GetComponent<StartHeli>().enabled);
		Assert.NotEqual(Quaternion.identity, soldier.rotator.transform.rotation);
		// At 2.5 s the path flight has not started; by 3 s it has.
		Host.Run(1.5f);
		Assert.False(heli.enabled);
		Host.Run(0.5f);
		Assert.True(heli.enabled);
		Host.Run(4);
		// After 4 s of flight the helicopter is still climbing toward the first point, so its z
		// stays 0.
		Assert.InRange(heli.transform.position.y, 8, 9);
		Assert.Equal(0, heli.transform.position.z);
		Assert.False(heli.BaseCommanderInfo.activeSelf);
		Host.Run(1);
		Assert.Equal(1, heli.currentPoint);
		Assert.Equal(0, heli.transform.position.z);
		// The marker sits at z 40, between the second and third points. It is tagged only now, and
		// the panel is expected to come on within the next half second.
		mark.tag = "HelIForwardPoint";
		Host.Run(0.5f);
		Assert.True(heli.BaseCommanderInfo.activeSelf);
		Assert.False(GameController.isGameOver);
		Host.Run(3);
		Assert.Equal(2, heli.currentPoint);
		Assert.True(GameController.isGameOver && GameController.isMissionFailedUnKilled);
		Assert.Empty(Host.Errors);
	}
}
