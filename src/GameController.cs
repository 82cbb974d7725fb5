using UnityEngine;

/// <summary>
/// Holds the level's shared state flags, starts each level clean and ends it when the mission fails.
/// </summary>
public class GameController : MonoBehaviour {

	public static bool isPause;
	public static bool isGameOver;
	public static bool isMissionComplete;
	public static bool isMissionFailedUnKilled;
	public static bool firstLevelActionCameraFirstEnemy;
	public static int enemyKilled;

	void Awake () {
		isPause = false;
		isGameOver = false;
		isMissionComplete = false;
		isMissionFailedUnKilled = false;
		enemyKilled = 0;
		// The first kill of the level gets the action camera.
		firstLevelActionCameraFirstEnemy = true;
	}

	public void MissionFailed () {
		isGameOver = true;
		// Play stops; the next scene's scripts set timeScale back to 1.
		Time.timeScale = 0;
	}
}
