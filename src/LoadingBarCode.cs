using UnityEngine;

public class LoadingBarCode : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Eases x toward 1. At 60 fps, each frame closes about 0.0017 of the remaining gap.
		gameObject.GetComponent<RectTransform>().localScale = new Vector3(Mathf.Lerp(gameObject.GetComponent<RectTransform>().localScale.x,1,Time.deltaTime * 0.1f),1,0);
	}
}
