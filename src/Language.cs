using UnityEngine;

public class Language : MonoBehaviour {
	public enum gameLanguage{English, Chinese};
	public gameLanguage currentLanguage;
	// Use this for initialization
	void Start () {
		bool chosen = PlayerPrefs.HasKey("m_Language");
		if (PlayerPrefs.GetString("m_Language","English").ToString() == "English")
			setLanguage(1);
		else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
			setLanguage(2);
		
		// Until a language is saved, an English or Chinese system language is taken; any other
		// system language keeps English.
		if (!chosen && Application.systemLanguage.ToString() == "English")
			setLanguage(1);
		else if (!chosen && Application.systemLanguage.ToString() == "Chinese")
			setLanguage(2);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUIs (){
		GUI.Label(new Rect(Screen.width * 0.1f,Screen.height * 0.4f,Screen.width * 0.5f,Screen.width * 0.1f),"Current Language :"+Application.systemLanguage);
	}
	
	/// <summary>
	/// Code 2 means Chinese. Any other code, including 1, falls back to English, and the choice is
	/// saved in both cases.
	/// </summary>
	public void setLanguage(int languageCode){
		switch(languageCode) {
		case 2:currentLanguage = gameLanguage.Chinese;
				PlayerPrefs.SetString("m_Language","Chinese");break;
        default:currentLanguage = gameLanguage.English;
				PlayerPrefs.SetString("m_Language","English");break;
        }
	}
	
	
	
	//for a language setting menu
	public void OnNextButtonClicked(){
		// Next and previous both toggle between the two languages, so they behave the same.
		if (PlayerPrefs.GetString("m_Language","English").ToString() == "English")
			setLanguage(2);
		else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
			setLanguage(1);
	}
	
	public void OnPreviousButtonClicked(){
		if (PlayerPrefs.GetString("m_Language","English").ToString() == "English")
			setLanguage(2);
		else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
			setLanguage(1);
	}
	
}
