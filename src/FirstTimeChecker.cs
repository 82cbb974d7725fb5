using UnityEngine;

public class FirstTimeChecker : MonoBehaviour {

	public GameObject checker;
	// Use this for initialization
	void Start () {
		// The help dialogue shows only when no FirstTime key exists and touch controls are in use.
		if(!PlayerPrefs.HasKey("FirstTime"))
		{
			if( FPSInputController.PlayWithTouchControls == true)
			{
				Invoke("ShowHelpDialogue",1);
			}
		}
		else
		{
			// Returning players lose this object at once.
			DestroyMe();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DestroyMe()
	{
		Destroy(gameObject);
	}

	void ShowHelpDialogue()
	{
		checker.SetActive (true);
		// The dialogue's object is removed two seconds after showing.
		Invoke ("DestroyMe",2);
	}
}
