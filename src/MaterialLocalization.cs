using UnityEngine;

public class MaterialLocalization : MonoBehaviour {
	public Texture EnglishTexture,ChineseTexture;
	// Use this for initialization
	void Start () {
		// Reads the language once at Start. Accessing material makes a per-renderer copy, so
		// objects sharing it keep their texture.
		if (PlayerPrefs.GetString("m_Language","English").ToString() == "English"){
			GetComponent<Renderer>().material.mainTexture = EnglishTexture;
		}
		else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese"){
			GetComponent<Renderer>().material.mainTexture = ChineseTexture;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
