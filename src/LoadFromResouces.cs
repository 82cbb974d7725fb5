using UnityEngine;

public class LoadFromResouces : MonoBehaviour {
	Texture Mytexture;
	public string nameOfTexture;
	// Use this for initialization
	void Awake () {
		
		// The name is a path under a Resources folder without extension; a missing or non-texture
		// asset gives null.
		Mytexture = Resources.Load(nameOfTexture) as Texture;
  		GetComponent<Renderer>().material.mainTexture = Mytexture;

	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
