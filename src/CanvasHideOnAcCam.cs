using UnityEngine;

public class CanvasHideOnAcCam : MonoBehaviour {

	public GameObject GamePlayCanvas;
	public GameObject findGPCanvas;
	GameObject findGC;

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// References are kept because GameObject.Find cannot locate objects once they are inactive.
	/// </summary>
	void OnEnable () {
		if (GameObject.Find ("Canvas")) {
			findGPCanvas = GameObject.Find ("Canvas");
		}
		if (findGPCanvas) {
			findGPCanvas.SetActive (false);
		}
		if (GameObject.Find ("GameController")) {
			findGC = GameObject.Find ("GameController");
		}
		if (findGC) {
			findGC.SetActive (false);
		}
	}

	void OnDestroy () {
		if (findGPCanvas) {
			findGPCanvas.SetActive (true);
		}
		if (findGC) {
			findGC.SetActive (true);
		}
		// Leaving the action camera always returns time to normal speed.
		Time.timeScale = 1;
	}
}
