/*
 * Loads a StartApp ad at start; on Escape, the app quits unless the StartApp wrapper reports that
 * it handled the back press.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour
{
	void Start () 
	{
		StartAppWrapper.loadAd ();
	}
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			bool isBackPressed = StartAppWrapper.onBackPressed (gameObject.name);
			if (!isBackPressed) {
				exit ();
			}
		}
	}
	void exit() {
		Application.Quit ();
	}
}
