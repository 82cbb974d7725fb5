 using UnityEngine;

public class SmoothFollowTarget : MonoBehaviour {

	public Transform target;
	public float height = 1.0f;

	void Update(){
		
	
		// height multiplies the target's y instead of offsetting it, so 2 doubles it.
		Vector3 targetPos = new Vector3(target.position.x, target.position.y * height, target.position.z);
		transform.position = targetPos;


	}


}
