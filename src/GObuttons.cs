using UnityEngine;

public class GObuttons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		// The action depends on this object's name; renaming the button in the scene breaks it.
		if(this.gameObject.name == "CancelBtn")
		{
			// A single object named StoreController that has a StoreController component must
			// exist.
			GameObject.Find("StoreController").GetComponent<StoreController>().cancelClicked();

		}
		else if(this.gameObject.name == "GetCoinsBtn")
		{
			GameObject.Find("StoreController").GetComponent<StoreController>().GetCoinsClicked();
		}

	}
}
