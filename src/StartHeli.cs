using UnityEngine;

/// <summary>
/// Spins the helicopter rotor about its up axis while enabled.
/// </summary>
public class StartHeli : MonoBehaviour {

	public float speed = 720f;             // degrees per second

	void Update () {
		transform.Rotate (0, speed * Time.deltaTime, 0);
	}
}
