using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blood overlay shown when a tank rocket hits the player: tankHit() shows the Image on this object
/// at full alpha, then it fades out while enabled and disables itself once invisible.
/// </summary>
public class OnscreenBlood : MonoBehaviour {

	public float fadeSpeed = 0.5f;
	Image bloodImage;

	void Awake () {
		bloodImage = GetComponent<Image> ();
	}

	public void tankHit () {
		Color c = bloodImage.color;
		bloodImage.color = new Color (c.r, c.g, c.b, 1f);
	}

	void Update () {
		Color c = bloodImage.color;
		float alpha = c.a - fadeSpeed * Time.deltaTime;
		if (alpha <= 0) {
			alpha = 0;
			enabled = false;
		}
		bloodImage.color = new Color (c.r, c.g, c.b, alpha);
	}
}
