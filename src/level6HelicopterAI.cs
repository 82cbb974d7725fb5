using UnityEngine;

/// <summary>
/// The level 6 escape helicopter: while enabled it climbs and flies forward, away from the player.
/// </summary>
public class level6HelicopterAI : MonoBehaviour {

	public float climbSpeed = 5f;
	public float flySpeed = 20f;

	void Update () {
		transform.Translate (0, climbSpeed * Time.deltaTime, flySpeed * Time.deltaTime);
	}
}
