using UnityEngine;

/// <summary>
/// Once the player has fired, the enemy turns to face the Player (yaw only) and loops its fire
/// animation, which FiringScript waits for before shooting.
/// </summary>
public class EnemypetrolAI : MonoBehaviour {

	public AnimationClip fireAnim;
	public float turnSpeed = 3f;
	GameObject player;

	void Update () {
		if (FPSInputController.firstFire == false) {
			return;
		}

		if (player == null) {
			player = GameObject.Find ("Player");
		}
		if (player) {
			// Flat direction, so the enemy only turns about its vertical axis.
			Vector3 direction = new Vector3 (player.transform.position.x - transform.position.x, 0, player.transform.position.z - transform.position.z);
			if (direction != Vector3.zero) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), Time.deltaTime * turnSpeed);
			}
		}

		if (GetComponent<Animation> ().IsPlaying (fireAnim.name) == false) {
			GetComponent<Animation> () [fireAnim.name].wrapMode = WrapMode.Loop;
			GetComponent<Animation> ().Play (fireAnim.name);
		}
	}
}
