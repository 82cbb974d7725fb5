// Script for destroying effect object when Z, X or C is pressed

using UnityEngine;

public class DestroyEffect : MonoBehaviour {
	
	
	void Update () 
	{
		// Any one of Z, X or C removes the effect object.
		if(Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.X)|| Input.GetKeyDown(KeyCode.C))
		{
			Destroy(transform.gameObject);
		}
	}
}
