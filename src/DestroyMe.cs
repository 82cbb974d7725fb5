using UnityEngine;

public class DestroyMe : MonoBehaviour {

	public float destroyTimer = 0.7f; 

	void Awake() {
		if(gameObject.GetComponent<AudioSource>()) {
			// Audio is enabled only when the SoundOn preference is exactly "True".
			if(PlayerPrefs.GetString("SoundOn") == "True") {
				GetComponent<AudioSource>().enabled = true;
			}
		}		
	}

	// Use this for initialization
	void Start () {
		Destroy (gameObject , destroyTimer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
