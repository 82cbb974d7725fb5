using UnityEngine;

public class LightAndSkybox : MonoBehaviour {
	public Color ambientcol;
	public Material skyboxMat;
	// Use this for initialization
	void Awake () {
		// RenderSettings belong to the active scene; this overrides them on load.
		RenderSettings.ambientLight = ambientcol;
		RenderSettings.skybox = skyboxMat;
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
