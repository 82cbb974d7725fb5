using UnityEngine;

public class GObuttons_jet : MonoBehaviour {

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
			// Same object name as in the other store script, but here it needs a
			// JetStoreController component.
			GameObject.Find("StoreController").GetComponent<JetStoreController>().cancelClicked();

		}
		else if(this.gameObject.name == "GetCoinsBtn")
		{
			GameObject.Find("StoreController").GetComponent<JetStoreController>().GetCoinsClicked();
		}

	}
}
