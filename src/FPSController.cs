using UnityEngine;

/// <summary>
/// Turns, moves and lifts the player for FPSInputController.
/// </summary>
public class FPSController : MonoBehaviour {

	public float speed = 5.0f;
	public float jumpHeight = 1.0f;

	bool jumping;
	float standY;

	/// <summary>
	/// Adds x to yaw and y to pitch, in degrees.
	/// </summary>
	public void Aim (Vector2 delta) {
		Vector3 angles = transform.eulerAngles;
		transform.eulerAngles = new Vector3 (angles.x + delta.y, angles.y + delta.x, angles.z);
	}

	/// <summary>
	/// Moves along direction, in this object's own frame, at speed units per second.
	/// </summary>
	public void Move (Vector3 direction) {
		transform.Translate (direction * speed * Time.deltaTime);
	}

	/// <summary>
	/// A press lifts the player by jumpHeight once; on release it returns to the height it stood at.
	/// </summary>
	public void Jump (bool jump) {
		if (jump && !jumping) {
			jumping = true;
			standY = transform.position.y;
			transform.position = transform.position + Vector3.up * jumpHeight;
		} else if (!jump && jumping) {
			jumping = false;
			Vector3 pos = transform.position;
			transform.position = new Vector3 (pos.x, standY, pos.z);
		}
	}
}
