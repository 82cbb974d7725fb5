using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fails the mission once this vehicle comes within 1 unit of targetPosition.
/// </summary>
public class Level5ObjectiveTruckAI : MonoBehaviour {

	public GameObject targetPosition;
	public GameObject CanvasFailedReason;
	public Text objectiveFailReasonText;
	bool arrived;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
		{
			if(!arrived && Vector3.Distance(transform.position,targetPosition.transform.position) < 1)
			{
				arrived = true;
				// Halts the hoMove on this object. The failure screen follows 5 s later, once.
				this.gameObject.GetComponent<hoMove>().ChangeSpeed(0);
				Invoke ("ObjectiveFailed",5);
			}
		}
		
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		CanvasFailedReason.SetActive(true);
		if(PlayerPrefs.GetString("m_Language","English").ToString() == "English")
		{
		objectiveFailReasonText.text = "Oil truck has reached the base !"; 
		}
		else if(PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
		{
			objectiveFailReasonText.text = "油车已经达到了基地！";
		}
		GameObject.Find("GameController").GetComponent<GameController>().MissionFailed();
	}
}
