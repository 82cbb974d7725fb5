/*
 * Drives one spawned guard through its timed routine and checks each stage in turn: it walks to
 * the lookout point, looks around, warns, and then raises the alarm. The constructor spawns the
 * guard inactive and attaches NavMeshAgent, Animation and EnemypetrolAI before calling
 * SetActive(true), so every component is present on the first active frame.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GuardTests : Scene
{
	readonly SpecificGameOverCondition guard;
	readonly Animation anim;
	readonly EnemypetrolAI patrol;

	public GuardTests ()
	{
		// firstFire is static, so it is reset here before each test; the later asserts expect the
		// guard to set it on its own.
		FPSInputController.firstFire = false;
		new GameObject("Player").transform.position = new Vector3(20, 5, 0);
		new GameObject("SeePlayerPoint").transform.position = new Vector3(0, 0, 4);
		guard = Host.Spawn<SpecificGameOverCondition>("Guard", g => g.gameObject.AddComponent<NavMeshAgent>(), false);
		anim = guard.gameObject.AddComponent<Animation>();
		patrol = guard.gameObject.AddComponent<EnemypetrolAI>();
		patrol.fireAnim = new AnimationClip { name = "Fire" };
		guard.gameObject.SetActive(true);
	}

	[Fact]
	public void UnshotGuardWalksToTheLookoutAfter35sLooksAroundWarnsAndRaisesTheAlarm ()
	{
		// At just under 35 seconds the guard must not have moved, and the patrol AI must still be
		// off.
		Host.Run(34.9f);
		Assert.Equal(Vector3.zero, guard.transform.position);
		Assert.False(patrol.enabled);
		Host.Run(1);
		Assert.True(anim.IsPlaying("casualWalk"));
		Host.Run(2);
		Assert.Equal(new Vector3(0, 0, 4), guard.transform.position);
		Assert.True(anim.IsPlaying("lookAround"));
		Host.Run(7);
		Assert.True(anim.IsPlaying("warning"));
		// Seen from the lookout at (0, 0, 4), the player at (20, 5, 0) lies at atan2(20, -4),
		// about 101.3 degrees of yaw, near the top of the accepted range. Pitch must stay exactly
		// 0 even though the player stands higher.
		Assert.InRange(guard.transform.eulerAngles.y, 60, 102);
		Assert.Equal(0, guard.transform.eulerAngles.x);
		Assert.False(FPSInputController.firstFire);
		Host.Run(2);
		Assert.True(FPSInputController.firstFire);
		Host.Frame();
		// Unity's bool conversion is false for a destroyed object, so this checks that the guard
		// component is gone one frame after the alarm. The enabled patrol AI then plays Fire.
		Assert.False(guard);
		Assert.True(patrol.enabled);
		Assert.True(anim.IsPlaying("Fire"));
	}

}
