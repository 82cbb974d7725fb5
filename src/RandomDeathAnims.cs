/*
 * Plays a death animation unless the object is a ragdoll, plays a random death sound when the
 * SoundOn pref is "True", counts the kill after one second and destroys the object after five.
 */
using UnityEngine;

public class RandomDeathAnims : MonoBehaviour {
	public AnimationClip[] deathAnims;
	int RandomStaticAnim = 0;
	bool timerOver = false;
	public bool isRagdoll = false;
	public GameObject bloodSpreadPos0;
	public GameObject bloodSpreadPos1;
	public GameObject bloodSpreadPos2;
	public GameObject bloodSpreadGO;
	float tSecBloodChange = 1f;
	 
    public GameObject skeletonPrefab;

	public int AnimationofIndex = 0;
	public bool AddScore = true;
	public AudioClip[] deathSounds;
	// Use this for initialization
	void Start () {
		bloodSpreadGO.SetActive (false);

		if (isRagdoll == false) {
			// The non-ragdoll path needs at least five clips in deathAnims. AnimationofIndex picks
			// the clip that plays, and ClampForever holds its last frame until the object is
			// destroyed.
			GetComponent<Animation> () [deathAnims [0].name].speed = 0.6f;
			GetComponent<Animation> () [deathAnims [1].name].speed = 0.6f;
			GetComponent<Animation> () [deathAnims [2].name].speed = 0.55f;
			GetComponent<Animation> () [deathAnims [3].name].speed = 0.7f;

			GetComponent<Animation> () [deathAnims [4].name].speed = 0.55f;
			deathAnims [AnimationofIndex].wrapMode = WrapMode.ClampForever;
			GetComponent<Animation> ().Play (deathAnims [AnimationofIndex].name, PlayMode.StopAll);
		}

		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			if (GetComponent<AudioSource> ()) {
				GetComponent<AudioSource> ().enabled = true;
			}
		}
		// This 1 s call fires before the 5 s Destroy, so the kill is counted once unless AddScore
		// is false.
		Invoke ("AddScoreNow", 1f);
		timerOver = false;
		Destroy (gameObject, 5f);
		if (GameController.firstLevelActionCameraFirstEnemy == true) {
			GameController.firstLevelActionCameraFirstEnemy = false;
		}
		if (PlayerPrefs.GetString ("SoundOn") == "True" && GetComponent<AudioSource> ()) {
			// A volume scale of 2 doubles the chosen clip relative to the source volume.
			GetComponent<AudioSource> ().PlayOneShot (deathSounds [Random.Range (0, deathSounds.Length)], 2f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!timerOver) {
			// Until TimerEnd runs, each frame queues another TimerEnd call one second out.
			Invoke ("TimerEnd", tSecBloodChange);
		}
	}
	void AddScoreNow(){
		// This prints the count before the increment.
		print ("killed: " + GameController.enemyKilled);
		if (AddScore) {
			GameController.enemyKilled++;
		}
	}
	void TimerEnd()
	{
		timerOver = true;

	}
    void InstantiateSkeleton()
    { print("skeleton ins");
			Instantiate(skeletonPrefab, transform.position, transform.rotation);
    }

}
