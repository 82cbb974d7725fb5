/*
 * Shows one level marker's state on the level selection screen from saved progress. On Awake it
 * seeds first-run progress (level 1 Current, levels 2 to 5 Locked), then reads the status stored
 * for the level whose name matches this GameObject and turns on exactly one of the three planes. A
 * Current level also moves the rotator onto this marker. Any other stored status, or a name
 * outside Level1 to Level5, leaves the planes untouched.
 */
using UnityEngine;

public class LevelSelectorActivator : MonoBehaviour {
	/// <summary>
	/// All four references must be set in the inspector, since the branches use them without null
	/// checks; rotator is only touched for a Current level.
	/// </summary>
	public GameObject lockedPlane,currentPlane,UnlockedPlane,rotator;
	// Use this for initialization
	void Awake () {
		// Resets the time scale to normal speed, so anything driven by scaled time runs on this
		// screen whatever value it held before.
		Time.timeScale = 1f;
      // Only level1Status is tested as the first-run marker: if it exists, the other four keys are
      // left as they are, even if they are missing.
      if (!PlayerPrefs.HasKey("level1Status")){
          PlayerPrefs.SetString("level1Status", "Current");
          PlayerPrefs.SetString("level2Status", "Locked");
          PlayerPrefs.SetString("level3Status", "Locked");
          PlayerPrefs.SetString("level4Status", "Locked");
          PlayerPrefs.SetString("level5Status", "Locked");
      }
      
      // The GameObject's name picks the key to read; for example, Level3 reads level3Status. Each
      // branch toggles the planes the same way.
      if (this.gameObject.name == "Level1"){
      	if (PlayerPrefs.GetString("level1Status") == "Current"){
      		currentPlane.SetActive(true);lockedPlane.SetActive(false);UnlockedPlane.SetActive(false);
      		// Only a Current level moves the rotator here, so it ends up on the Current marker.
      		rotator.transform.position = this.gameObject.transform.position;
      	}else if (PlayerPrefs.GetString("level1Status") == "Locked"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(true);UnlockedPlane.SetActive(false);
      	}else if (PlayerPrefs.GetString("level1Status") == "Cleared"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(false);UnlockedPlane.SetActive(true);
      	}
      	
      }else if (this.gameObject.name == "Level2"){
      	if (PlayerPrefs.GetString("level2Status") == "Current"){
      		currentPlane.SetActive(true);lockedPlane.SetActive(false);UnlockedPlane.SetActive(false);
      		rotator.transform.position = this.gameObject.transform.position;
      	}else if (PlayerPrefs.GetString("level2Status") == "Locked"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(true);UnlockedPlane.SetActive(false);
      	}else if (PlayerPrefs.GetString("level2Status") == "Cleared"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(false);UnlockedPlane.SetActive(true);
      	}
      	
      }else if (this.gameObject.name == "Level3"){
      	if (PlayerPrefs.GetString("level3Status") == "Current"){
      		currentPlane.SetActive(true);lockedPlane.SetActive(false);UnlockedPlane.SetActive(false);
      		rotator.transform.position = this.gameObject.transform.position;
      	}else if (PlayerPrefs.GetString("level3Status") == "Locked"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(true);UnlockedPlane.SetActive(false);
      	}else if (PlayerPrefs.GetString("level3Status") == "Cleared"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(false);UnlockedPlane.SetActive(true);
      	}
      	
      }else if (this.gameObject.name == "Level4"){
      	if (PlayerPrefs.GetString("level4Status") == "Current"){
      		currentPlane.SetActive(true);lockedPlane.SetActive(false);UnlockedPlane.SetActive(false);
      		rotator.transform.position = this.gameObject.transform.position;
      	}else if (PlayerPrefs.GetString("level4Status") == "Locked"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(true);UnlockedPlane.SetActive(false);
      	}else if (PlayerPrefs.GetString("level4Status") == "Cleared"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(false);UnlockedPlane.SetActive(true);
      	}
      	
      }else if (this.gameObject.name == "Level5"){
      	if (PlayerPrefs.GetString("level5Status") == "Current"){
      		currentPlane.SetActive(true);lockedPlane.SetActive(false);UnlockedPlane.SetActive(false);
      		rotator.transform.position = this.gameObject.transform.position;
      	}else if (PlayerPrefs.GetString("level5Status") == "Locked"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(true);UnlockedPlane.SetActive(false);
      	}else if (PlayerPrefs.GetString("level5Status") == "Cleared"){
      		currentPlane.SetActive(false);lockedPlane.SetActive(false);UnlockedPlane.SetActive(true);
      	}
      	
      }
      
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
