using UnityEngine;

/// <summary>
/// The player's health. Each time it is enabled (by BulletDamage) it takes one hit, fails the
/// mission at zero, and disables itself so the next hit can enable it again.
/// </summary>
public class HealthHandler : MonoBehaviour {

	public float health = 100f;
	public float damagePerHit = 25f;

	void OnEnable () {
		health -= damagePerHit;
		if (health <= 0) {
			GameObject.Find ("GameController").GetComponent<GameController> ().MissionFailed ();
		}
		enabled = false;
	}
}
