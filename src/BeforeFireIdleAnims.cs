using UnityEngine;

public class BeforeFireIdleAnims : MonoBehaviour {

	public AnimationClip[] idleAnims;
	private int RandomIdleAnim;
	private int index;
	public int[] timers;

	// Use this for initialization
	void Start () {
		NextAnimation ();
	}

	void Update () {

		// Removes only this component once the player first fires.
		if (FPSInputController.firstFire == true) {
			Destroy(this);

		}
	
	}

	/// <summary>
	/// Cycles clips, wrapping at timers.Length; each clip holds for timers[index] seconds before
	/// the next.
	/// </summary>
	void NextAnimation () {
		if (index == timers.Length) {
			index = 0;
		}
		if (idleAnims[index]) {
			GetComponent<Animation>().CrossFade(idleAnims[index].name, 0.7f, PlayMode.StopAll);
		} 	
		Invoke ("NextAnimation", timers[index]);
		index++;
	}


}
