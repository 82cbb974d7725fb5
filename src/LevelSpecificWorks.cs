/*
 * Sets up one level's scene on Awake. It enables the listed objects, places the sniper and the
 * aerial camera at their start markers, points the camera at its aerial target and fills in the
 * mission text and image.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSpecificWorks : MonoBehaviour {
	public GameObject[] ActivateThem;
	public GameObject Sniper,AirCamera,playerpos,CameraInitialPosTop,PlayerPosAerialView;
	public string MissionText;
	public Sprite MissionImage;
	public Text MissionTextGO;
	public Image MissionImageGO;
	public string MissionTextChinese;
	
	// Use this for initialization
	void Awake () {
		for (int i=0;i<ActivateThem.Length;i++){ActivateThem[i].SetActive(true);}
		Sniper.transform.position = playerpos.transform.position;
		Sniper.transform.eulerAngles = playerpos.transform.eulerAngles;
		AirCamera.transform.position = CameraInitialPosTop.transform.position;
		AirCamera.transform.eulerAngles = CameraInitialPosTop.transform.eulerAngles;
		AirCamera.GetComponent<ActionCameraNew>().target = PlayerPosAerialView.transform;
		
		// The text is chosen by the saved m_Language, which defaults to English when unset; any
		// other value leaves message1 unchanged.
		if (MissionTextGO){
			if (PlayerPrefs.GetString("m_Language","English").ToString() == "English")
					MissionTextGO.GetComponent<TyperEffectLevel3>().message1 = MissionText;
			else if (PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
					MissionTextGO.GetComponent<TyperEffectLevel3>().message1 = MissionTextChinese;
		}
		
		if (MissionImageGO){MissionImageGO.sprite = MissionImage;}
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
