using UnityEngine;

public class FirstFireHitIssueResolver : MonoBehaviour {

	public GameObject[] AllGuns; 
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		// Guns are switched on one second after each enable, not at once.
		Invoke ("TurnOnGunScript", 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void TurnOnGunScript()
	{
		for (int i = 0; i < AllGuns.Length; i++) {
			// Every entry needs a Gun component, or this throws.
			AllGuns [i].GetComponent<Gun> ().enabled = true;
		}
	}
}
