using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types message1 into the Text on this object, one letter every letterPause seconds.
/// </summary>
public class TyperEffectLevel3 : MonoBehaviour {

	public string message1;
	public float letterPause = 0.05f;

	Text textComp;
	int lettersShown;
	float timer;

	void Start () {
		textComp = GetComponent<Text> ();
		textComp.text = "";
	}

	void Update () {
		if (lettersShown >= message1.Length)
			return;
		timer += Time.deltaTime;
		while (timer >= letterPause && lettersShown < message1.Length) {
			timer -= letterPause;
			lettersShown++;
		}
		textComp.text = message1.Substring (0, lettersShown);
	}
}
