/*
 * Tests the player input controller in Level1 under touch, gamepad and gyro modes. Dragging turns
 * the view, and a tap in the fire area spends one bullet and damages the enemy ahead, but only
 * after the sensitivity panel allows firing. The touch pad moves the player and zoom narrows the
 * field of view. A gamepad axis aims, a held button fires after a delay, and gyro mode swaps the
 * controllers. The constructor sets the static mode flags and 25 bullets, and builds a player with
 * a child camera, an enemy and two disabled hoMove objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerInputTests : Scene
{
	/// <summary>
	/// ApplyDamage adds up every amount it receives, so damage holds the total the enemy took.
	/// </summary>
	class Enemy : MonoBehaviour { public float damage; void ApplyDamage (float amount) => damage += amount; }

	readonly FPSInputController input;
	readonly Camera cam;
	readonly Enemy enemy;
	readonly hoMove climber, tank;

	public PlayerInputTests () : base("Level1")
	{
		FPSInputController.PlayWithTouchControls = true;
		FPSInputController.PlayWithGamepad = FPSInputController.PlayWithGyrocontrols = false;
		ControllerSensitivity.AllowedFire = false;
		PlayerPrefs.SetInt("TotalBullets", 25);
		input = Host.Spawn<FPSInputController>("Player", p => {
			p.touchMove.area = new Rect(0, 680, 400, 400);
			p.gameObject.AddComponent<GunHanddle>();
			p.gameObject.AddComponent<GyroController>();
		});
		cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		cam.transform.SetParent(input.transform);
		enemy = new GameObject("Enemy").AddComponent<Enemy>();
		enemy.gameObject.AddComponent<Collider>();
		enemy.transform.position = new Vector3(0, 0, 10);
		climber = new GameObject("ClimbingSlodier").AddComponent<hoMove>();
		tank = new GameObject("MovingTank").AddComponent<hoMove>();
		// Both movers start disabled; the first shot is expected to enable them.
		climber.enabled = tank.enabled = false;
		Host.Frame();
	}

	/// <summary>
	/// Holds the mouse down for 0.1 s, releases it, then runs one more frame.
	/// </summary>
	static void Tap (float x, float y)
	{
		Host.SetMouse(new Vector2(x, y));
		Host.MouseDown();
		Host.Run(0.1f);
		Host.MouseUp();
		Host.Frame();
	}

	/// <summary>
	/// Screen position of the fire button.
	/// </summary>
	const float FireX = 1775, FireY = 130;

	[Fact]
	public void DragAimsTapFiresOnceAllowedPadMovesGamepadAimsAndFiresGyroTurnsZoomZooms ()
	{
		// SensitivityOK, followed by a 0.7 s wait, is expected to allow firing.
		Host.Spawn<ControllerSensitivity>(setup: p => p.SliderVal.AddComponent<Slider>()).SensitivityOK();
		Host.Run(0.7f);
		Host.SetMouse(new Vector2(500, 500));
		Host.MouseDown();
		Host.Frame();
		Host.SetMouse(new Vector2(600, 400));
		Host.Frame();
		Host.MouseUp();
		Host.Frame();
		// Dragging from (500, 500) to (600, 400) moves 100 px on each axis and gives 5° of pitch
		// and yaw, that is 0.05° per pixel.
		Assert.Equal(5f, input.transform.eulerAngles.x, 3);
		Assert.Equal(5f, input.transform.eulerAngles.y, 3);

		// The enemy is placed 10 units along the aimed camera forward, so the shot hits it: one
		// bullet spent and 100 damage.
		enemy.transform.position = cam.transform.position + cam.transform.forward * 10;
		Tap(FireX, FireY);
		Assert.Equal(24, PlayerPrefs.GetInt("TotalBullets"));
		Assert.Equal(100f, enemy.damage);
		Assert.True(FPSInputController.firstFire);
		Assert.True(climber.enabled && tank.enabled);
		Assert.Equal(Vector3.zero, input.transform.position);
		Host.SetMouse(new Vector2(200, 300));
		Host.MouseDown();
		Host.Frame();
		Host.MouseUp();
		Assert.NotEqual(Vector3.zero, input.transform.position);

		input.zoombtnpress();
		Assert.Equal(20f, cam.fieldOfView);

		FPSInputController.PlayWithTouchControls = false;
		FPSInputController.PlayWithGamepad = true;
		PlayerPrefs.SetFloat("PlayerSensitivity", 2);
		Host.SetAxis("3rd axis", 1);
		Host.Frame();
		// With sensitivity 2 and the axis at 1 for one frame, yaw rises from 5 to 7.
		Assert.Equal(7f, input.transform.eulerAngles.y, 3);
		Host.SetAxis("3rd axis", 0);
		Host.SetButton("joystick button 5", true);
		// Holding button 5 fires nothing within 0.1 s and exactly one shot by 1.1 s.
		Host.Run(0.1f);
		Assert.Equal(24, PlayerPrefs.GetInt("TotalBullets"));
		Host.Run(1);
		Assert.Equal(23, PlayerPrefs.GetInt("TotalBullets"));
		Host.SetButton("joystick button 5", false);

		FPSInputController.PlayWithGyrocontrols = true;
		Host.Frame();
		Assert.True(input.GetComponent<GyroController>().enabled);
		Assert.False(input.GetComponent<FPSController>().enabled);
		float yaw = input.transform.eulerAngles.y;
		// A gyro rate of 0.5 rad/s for one second is about 28.6°, inside the accepted yaw change.
		Host.SetGyroscope(new Vector3(0, 0.5f, 0));
		Host.SetAxis("3rd axis", 1);
		Host.Run(1);
		Assert.InRange(input.transform.eulerAngles.y - yaw, 28, 29.5f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TouchFiresOnlyInTheFireAreaOnceThePanelAllowsIt ()
	{
		// A tap on the fire button before firing is allowed does nothing, and a tap at (500, 500),
		// outside the fire area, does nothing after it is allowed.
		Tap(FireX, FireY);
		ControllerSensitivity.AllowedFire = true;
		Tap(500, 500);
		Assert.Equal(25, PlayerPrefs.GetInt("TotalBullets"));
		Assert.Equal(0f, enemy.damage);
		Assert.False(FPSInputController.firstFire);
		Assert.False(climber.enabled || tank.enabled);
	}

	[Fact]
	public void NoBulletsLeftNoShot ()
	{
		ControllerSensitivity.AllowedFire = true;
		// Firing is allowed but no bullets are left, so the count stays 0 and the enemy takes no
		// damage.
		PlayerPrefs.SetInt("TotalBullets", 0);
		Tap(FireX, FireY);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalBullets"));
		Assert.Equal(0f, enemy.damage);
	}
}
