/*
 * Shoot reads and rewrites the saved bullet count on every call, so ammo carries over between
 * scenes. The ray starts at the main camera when one exists, otherwise at this object. The first
 * collider it meets within range gets ApplyDamage, and no receiver is required.
 */
using UnityEngine;

/// <summary>
/// Fires single raycast shots paid from PlayerPrefs "TotalBullets", one per timeBetweenShots, and toggles the scope zoom.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public float damage = 100f;
	public float range = 1000f;
	public float normalFOV = 60f;
	public float zoomFOV = 20f;
	public float timeBetweenShots = 1f;

	float nextShot;

	public void Shoot () {
		int bullets = PlayerPrefs.GetInt ("TotalBullets");
		// An empty or negative count, or a call before nextShot, spends nothing. For example, with
		// timeBetweenShots 1, a shot at time 3.2 blocks further shots until 4.2.
		if (bullets <= 0 || Time.time < nextShot)
			return;
		PlayerPrefs.SetInt ("TotalBullets", bullets - 1);
		nextShot = Time.time + timeBetweenShots;

		Transform origin = transform;
		if (Camera.main != null)
			origin = Camera.main.transform;

		RaycastHit hit;
		if (Physics.Raycast (origin.position, origin.forward, out hit, range)) {
			hit.collider.gameObject.SendMessage ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Zoom () {
		Camera cam = Camera.main;
		if (cam == null)
			return;
		// Any field of view other than zoomFOV, not only normalFOV, counts as unzoomed and zooms
		// in.
		if (cam.fieldOfView == zoomFOV)
			cam.fieldOfView = normalFOV;
		else
			cam.fieldOfView = zoomFOV;
	}
}
