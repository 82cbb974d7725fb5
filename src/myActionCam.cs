using UnityEngine;

/// <summary>
/// The action (bullet) camera. CameraRestore() ends it by destroying its object; the object's
/// CanvasHideOnAcCam gives back the canvas, the GameController and normal time in OnDestroy.
/// </summary>
public class myActionCam : MonoBehaviour {

	public void CameraRestore () {
		Destroy (gameObject);
	}
}
