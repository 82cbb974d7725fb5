using UnityEngine;

public class BloodSpread : MonoBehaviour {

	float myTimer;
	Renderer myRenderer;

	// Use this for initialization
	void Start () {
		myRenderer = GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		myTimer += Time.deltaTime;

		// Integer Range gives 3 to 6, re-rolled every frame, so fading starts between 3 and 6 s.
		if (myTimer > Random.Range (3, 7)) {
			if (myRenderer.material.color.a < 1) {
				myRenderer.material.color += new Color(0, 0, 0, 0.5f);
			}
		}

		// Grows 0.01 per second on each axis, 0.3 in total over 30 s.
		if (myTimer < 30) {
			transform.localScale += new Vector3 (0.01f * Time.deltaTime, 0.01f * Time.deltaTime, 0.01f * Time.deltaTime);
		}
	}
}
