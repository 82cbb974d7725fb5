/*
 * Counts down a fuel timer and shows what is left as an image fill ratio. When the timer runs out,
 * the jet controls are switched off and the craft is flown down to a crash every frame after that.
 */
using UnityEngine;
using UnityEngine.UI;


public class FuelDecreaser : MonoBehaviour {

	public Slider slider;
	public float timeToEndMission;
	public GameObject impgo;
	private ImpFunctions impGOscript;
	private JetController myController;
	public Image fuelImage;
	private float initialTimer;
	//Added For Second Level of Jet Mode
	public GameObject elevatorGO1;
	public GameObject elevatorGO2;
	public GameObject buttonHider;
	public GameObject HealthBlinker;
	public GameObject FuelBeep;

	// Use this for initialization
	void Start () {
	
		impGOscript = impgo.GetComponent<ImpFunctions>();
		myController = gameObject.GetComponent<JetController> ();
		// initialTimer keeps the starting value that every fill ratio is divided by.
		initialTimer = timeToEndMission;
	}
	
	// Update is called once per frame
	void Update () {
	
		timeToEndMission -= Time.deltaTime;

		// With a 60 second timer, after 15 seconds the fill is 45/60 = 0.75.
		fuelImage.fillAmount = timeToEndMission / initialTimer;

		// The timer keeps going below zero, so this branch runs again on every later frame.
		if( timeToEndMission <= 0 )
		{
			buttonHider.SetActive(true);
			slider.value = 0;
			myController.enabled = false;
			HealthBlinker.SetActive(true);
			// Pitch and roll ease toward level by a deltaTime share of the gap each frame, while
			// yaw is kept.
			float xAngle = Mathf.LerpAngle(transform.eulerAngles.x,0,Time.deltaTime);
			float zAngle = Mathf.LerpAngle(transform.eulerAngles.z,0,Time.deltaTime);
			transform.eulerAngles = new Vector3(xAngle, transform.eulerAngles.y, zAngle);
			
			// In local space the craft sinks 20 units per second while going forward 60 units per
			// second.
			transform.Translate(0, -Time.deltaTime*20, Time.deltaTime*60);

			//Added For Second Level of Jet Mode
			if( elevatorGO1 )
			{
				float elevatorxAngle = Mathf.LerpAngle(elevatorGO1.transform.localEulerAngles.x,0,Time.deltaTime);
				elevatorGO1.transform.localEulerAngles =  new Vector3(elevatorxAngle, elevatorGO1.transform.localEulerAngles.y, elevatorGO1.transform.localEulerAngles.z);
			}
			if( elevatorGO2 )
			{
				float elevatorxAngle = Mathf.LerpAngle(elevatorGO2.transform.localEulerAngles.x,0,Time.deltaTime);
				elevatorGO2.transform.localEulerAngles =  new Vector3(elevatorxAngle, elevatorGO2.transform.localEulerAngles.y, elevatorGO2.transform.localEulerAngles.z);
			}
			if( FuelBeep )
			{
				if( PlayerPrefs.GetString("SoundOn") == "True" )
				FuelBeep.SetActive(true);
			}
		}
	}
}
