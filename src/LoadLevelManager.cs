/*
 * Enables the level chosen by the LevelLoadNow preference, and starts loading MiddleEastScene
 * asynchronously on the first NextLevelClick after Start.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelManager : MonoBehaviour {
	AsyncOperation asyncvar;
	public GameObject[] Levels;
	public static bool loadedLevelAgain;
	// Use this for initialization
	void Awake () {
		// LevelLoadNow is 1-based: a value of 3 enables Levels[2], so it must lie between 1 and
		// Levels.Length.
		Levels[PlayerPrefs.GetInt("LevelLoadNow")-1].SetActive(true);
	}
	
	void Start () {
		loadedLevelAgain = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
		public void NextLevelClick (){
		if (loadedLevelAgain){
			if (asyncvar == null)LoadLevel("MiddleEastScene");
			
			loadedLevelAgain = false;

		}
		
	}
	
	public void LoadLevel(string name){
		asyncvar = Application.LoadLevelAsync ( name );
		Load();
	}
	
	IEnumerator Load(){
		yield return asyncvar;
		
	}
}
