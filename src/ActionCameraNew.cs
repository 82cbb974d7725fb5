using UnityEngine;

/// <summary>
/// While enabled, eases this camera's position and rotation toward target each frame.
/// </summary>
public class ActionCameraNew : MonoBehaviour {

	public Transform target;
	public float speed = 1.0f;

	void Update () {
		if (target == null)
			return;
		transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * speed);
		transform.rotation = Quaternion.Slerp (transform.rotation, target.rotation, Time.deltaTime * speed);
	}
}
