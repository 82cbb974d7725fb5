using UnityEngine;

/// <summary>
/// Button hooks that load Level1 to Level5 by scene name; each name must be in the build settings.
/// </summary>
public class LoadLevelsTemporarily : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void loadlevel1(){
		Application.LoadLevel("Level1");
	}
	
	public void loadlevel2(){
		Application.LoadLevel("Level2");
	}
	
	public void loadlevel3(){
		Application.LoadLevel("Level3");
	}
	
	public void loadlevel4(){
		Application.LoadLevel("Level4");
	}
	
	public void loadlevel5(){
		Application.LoadLevel("Level5");
	}
	

}
