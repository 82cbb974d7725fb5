using UnityEngine;
using UnityEngine.UI;

public class ButtonsAlphaFader : MonoBehaviour {

	Image myImage;	
	public float minAlphaValue;
	public float maxAlphaValue = 1;
	public float Speed = 2;
	bool AlphaIncrease = true;

	void Start () {
		myImage = gameObject.GetComponent<Image> ();
	}
	
	void Update () {
		// Alpha overshoots the limit by one frame's step before reversing.
		if (myImage.color.a > maxAlphaValue)
						AlphaIncrease = false;
				else if (myImage.color.a < minAlphaValue)
						AlphaIncrease = true;
		if (AlphaIncrease) {
						IncreaseAlpha ();
				} else {
						DecreaseAlpha ();
				}
	}


	void DecreaseAlpha () {
		// Speed 2 at 40 fps changes alpha by 0.05 per frame.
		myImage.color -= new Color (0, 0, 0, Time.deltaTime * Speed);
	}
	void IncreaseAlpha () {
		myImage.color += new Color (0, 0, 0, Time.deltaTime * Speed);
	}
}
