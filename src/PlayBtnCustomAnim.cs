/*
 * Makes a UI element pulse by growing its scale every late frame and switching to shrinking every
 * 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayBtnCustomAnim : MonoBehaviour {
	private RectTransform myRectTransform;
	bool incSize = true;
	// Use this for initialization
	void Start () {
		myRectTransform = GetComponent<RectTransform> ();
		Invoke ("ReverseNow", 0.2f);
	}
	
	void LateUpdate () {
		if (incSize) {
			// The step is per frame, not per second: at 60 fps, each 0.2 s phase is about 12
			// frames, or about 0.06 of scale.
			myRectTransform.localScale = myRectTransform.localScale + new Vector3(0.005f,0.005f,0);
		} else {
			myRectTransform.localScale = myRectTransform.localScale - new Vector3(0.005f,0.005f,0);
		}
	}
	private void ReverseNow(){
		incSize = !incSize;
		Invoke ("ReverseNow", 0.2f);
	}
}
