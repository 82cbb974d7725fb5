/*
 * Localizes one UI Text or Image on the same GameObject from the saved m_Language preference.
 * Awake gets the matching component and applies the English or Chinese text, font or sprite. With
 * Realtime set, Update applies it again every frame, so a language change shows without a reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationManager : MonoBehaviour {

	public localize change;

    public enum localize
    {
	   Text,Image
	}
	
	[Space(10, order = 1)]
	public Text m_TextField;//if its A text field
	
	public Image m_Image;//if its a Image
	
	
    public enum processingTime
    {
		StartOnly,
		Realtime
	}
	
		
	public processingTime processAt;
	
	
	
    [Header("English", order = 0)]
	[Space(10, order = 1)]
	public string englishText = "Slum City Zombies";//english text
	public Font englishFont;//font Type

	public Sprite englishImage;
	
	
    [Space(10, order = 2)]
    [Header("Chinese", order = 3)]
    [Space(10, order = 4)]
	public string chineseText = "城市平民窟里的僵尸";//chinese text
	public Font chineseFont;//chinese font Type
	public Sprite chineseImage;
	
	// Use this for initialization
	void Awake () {
	
	// Replaces any inspector reference with the component on this GameObject; the mode picks which
	// field, and the other stays as set.
	if (change==localize.Text)
	m_TextField = gameObject.GetComponent<Text>();
	else if (change == localize.Image)
	m_Image = gameObject.GetComponent<Image>();
	
	if (change==localize.Text)
	changeTextFieldFont();
	else if (change == localize.Image)
	changeImageSprite();
	
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (processAt == processingTime.Realtime)
		{
			if (this.change==localize.Text)
			changeTextFieldFont();
			else if (this.change == localize.Image)
			changeImageSprite();
		}	
	}
	
	
	
	/// <summary>
	/// Null fields are skipped, so the Text keeps its current text or font; a language other than
	/// English or Chinese changes nothing.
	/// </summary>
	void changeTextFieldFont(){
		if (PlayerPrefs.GetString("m_Language","English").ToString() == "English"){
			
			if (englishText != null)
			this.m_TextField.text = englishText;//if text is there
			
			if (englishFont != null)
           	this.m_TextField.font = englishFont;
			
		}
		else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese"){
		
		if (chineseText != null)
        this.m_TextField.text = chineseText;
			
		if (chineseFont != null)
        this.m_TextField.font = chineseFont;
		}
		
	}
	
		/// <summary>
		/// Unlike the text path, a null sprite is assigned as is.
		/// </summary>
		void changeImageSprite(){
		if (PlayerPrefs.GetString("m_Language","English").ToString() == "English"){
					m_Image.sprite = englishImage;
		}
		else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese"){
					m_Image.sprite = chineseImage;
		}
	}
}
