/*
 * Checks that a bullet action camera hides the canvas and the game controller as soon as it is
 * created and turns off motion blur on its child camera. About 4 s of game time later it is
 * destroyed, everything comes back and timeScale is set to 1. A second test checks that a blurred
 * camera under any other parent keeps its blur.
 */
using UnityEngine;
using Xunit;

public class ActionCameraTests : Scene
{
	[Fact]
	public void ActionCameraHidesCanvasAndGameControllerTurnsBlurOffAndGivesAllBack4sLater ()
	{
		var canvas = new GameObject("Canvas");
		GameController controller = Host.Spawn<GameController>("GameController");
		GameObject prefab = Host.Prefab("AS_Bullet_BlurAC 1");
		prefab.AddComponent<myActionCam>();
		prefab.AddComponent<CanvasHideOnAcCam>();
		var lens = new GameObject("Camera");
		lens.transform.SetParent(prefab.transform);
		lens.AddComponent<MotionBlur>();
		lens.AddComponent<CameraAfterHitObject>();
		// At half speed, 4 s of game time take 8 s of host time. The first 7.9 s give 3.95 s,
		// still short, and the next 0.2 s passes the mark at 4.05 s.
		Time.timeScale = 0.5f;
		GameObject cam = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		// This is checked right after Instantiate, before any frame runs, so the hiding has to
		// happen when the camera is created.
		Assert.False(canvas.activeSelf || controller.gameObject.activeSelf);
		Host.Frame();
		MotionBlur blur = cam.transform.GetChild(0).GetComponent<MotionBlur>();
		Assert.False(blur.enabled);
		Host.Run(7.9f);
		Assert.True(cam);
		Assert.False(canvas.activeSelf);
		Host.Run(0.2f);
		Assert.False(cam);
		Assert.True(canvas.activeSelf && controller.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CamerasOutsideABulletCameraKeepTheirBlur ()
	{
		var lens = new GameObject("Camera");
		lens.transform.SetParent(new GameObject("Player").transform);
		MotionBlur blur = lens.AddComponent<MotionBlur>();
		lens.AddComponent<CameraAfterHitObject>();
		Host.Run(4.5f);
		Assert.True(blur.enabled);
		Assert.Empty(Host.Errors);
	}
}
