 using UnityEngine;

public class SmoothFollowTarget : MonoBehaviour {

	public Transform target;
	public float height = 1.0f;

	void Update(){
		
	
		// Follows the target at height above its y.
		transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z);


	}


}
