using UnityEngine;

public class CameraAfterHitObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only under a bullet camera root (which carries myActionCam) is blur turned off and the camera restored.
		if (transform.root.gameObject.name == "AS_Bullet_BlurAC 1(Clone)") {
			if (GetComponent<MotionBlur> ()) {
				GetComponent<MotionBlur> ().enabled = false;
			}
			// This runs every frame, so a restore is queued four seconds after each frame.
			Invoke("CameraRestoreUrgently", 4);
		}else if (transform.root.gameObject.name == "AS_Bullet_BlurAC 2(Clone)") {
			if (GetComponent<MotionBlur> ()) {
				GetComponent<MotionBlur> ().enabled = false;
			}
			Invoke("CameraRestoreUrgently", 4);
		} else if (transform.root.gameObject.name == "AS_Bullet_BlurAC_NewAnimation(Clone)") {
			if (GetComponent<MotionBlur> ()) {
				GetComponent<MotionBlur> ().enabled = false;
			}
			Invoke("CameraRestoreUrgently", 4);
		}
	
	}

	/// <summary>
	/// The root object must carry a myActionCam component.
	/// </summary>
	void CameraRestoreUrgently() {
		gameObject.transform.root.gameObject.GetComponent<myActionCam> ().CameraRestore ();
	}
}
