using UnityEngine;

public class DecreaseMySound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// After the first shot, volume eases toward 0.2 and this component is removed.
		if(FPSInputController.firstFire == true) {
			gameObject.GetComponent<AudioSource> ().volume = Mathf.Lerp (gameObject.GetComponent<AudioSource> ().volume, 0.2f, Time.deltaTime); 
	    	Destroy(this , 5.0f);
		}
	}
}
