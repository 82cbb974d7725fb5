/*
 * Spawns the first effect prefab at a random position after random delays between the min and max
 * intervals, and reschedules itself while play continues.
 */
using UnityEngine;

public class PlayerHideOutEffects : MonoBehaviour {
	public GameObject[] AllEffects;
	public GameObject[] effectPositions;

	public float minTimeInterval;
	public float maxTimeInterval;
	// Use this for initialization
	void Start () {
		Invoke ("EffectProduction", Random.Range (minTimeInterval, maxTimeInterval));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void EffectProduction(){
		// If the game is paused, over or complete, nothing is rescheduled, so spawning stops for
		// good.
		if (GameController.isPause == false && GameController.isGameOver == false && GameController.isMissionComplete == false) {
			// The rotation always comes from the first position, whichever position was chosen.
			Instantiate (AllEffects [0], effectPositions [Random.Range (0, effectPositions.Length)].transform.position, effectPositions [0].transform.rotation);
			Invoke ("EffectProduction", Random.Range (minTimeInterval, maxTimeInterval));
		}
	}
}
