/*
 * Keeps the first instance alive across scene loads and destroys later copies; each Awake then
 * shows the kept object only in Level5, Level7 or Level9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DesertTerrainActivation : MonoBehaviour {

	static bool created = false;
	static GameObject kept;

	// Use this for initialization
	void Awake () {
		Scene lvl = SceneManager.GetActiveScene ();

		if (!created) {
			DontDestroyOnLoad (this.gameObject);
			created = true;
			kept = this.gameObject;
		} else {
			Destroy (this.gameObject);
		}

		if (lvl.name == "Level5" || lvl.name == "Level7" || lvl.name == "Level9") {
			kept.SetActive (true);
		} else {
			kept.SetActive(false);
		}

	}
	
	void Start () {
	
	}

	void Update () {
		
	}
}
