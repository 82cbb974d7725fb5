using UnityEngine;

/// <summary>
/// While enabled, turns this object by the gyroscope's rotation rate.
/// </summary>
public class GyroController : MonoBehaviour {

	void OnEnable () {
		Input.gyro.enabled = true;
	}

	void Update () {
		// Unity gives the rate in radians per second; Rotate takes degrees.
		transform.Rotate (Input.gyro.rotationRateUnbiased * Mathf.Rad2Deg * Time.deltaTime);
	}
}
