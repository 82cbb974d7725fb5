/*
 * Lets an enemy shoot at the object named "Player" on a timer that depends on its animation. Each
 * frame, Update checks three gates: the nextFire time, the allowFire flag, and that no idle or hit
 * animation is playing. It fires only if the firing clip, or the mobile attacker's first attack
 * clip, is more than 15% played. A shot spawns a bullet pushed along the muzzle's forward, plus a
 * muzzle effect facing the player. LateUpdate re-aims the muzzle at the player every frame, so
 * that forward vector points at the player when the next shot is taken.
 */
using UnityEngine;

public class FiringScript : MonoBehaviour {

	public Transform bulletFiredPos;

	public GameObject BulletPrefab;
	private GameObject bulletCloneMade;

	private GameObject PlayerPos;

	private Transform fireDirection;

	public GameObject FireEffectPrefab;
	private GameObject fireEffectClone;

	public AudioClip fireSound;
	private bool allowFire;
	public AudioClip[] fireSounds;
	public float fireRate = 2.0f;             // set by you.
	private float nextFire = 2.0f;

	public float AnimNormalizedTime;
	public AnimationClip fireAnimation;
	public AnimationClip fireAnimationOfMobileAI; 






	void Start () {
		// The player is looked up by name, here and again in OnEnable, so PlayerPos stays null if
		// no object called "Player" exists.
		PlayerPos = GameObject.Find("Player");

		fireAnimation = gameObject.GetComponent<EnemypetrolAI>().fireAnim;

		// This is the int overload, so the delay is 2, 3 or 4 seconds, never 5.
		fireRate = Random.Range (2, 5);

		allowFire = false;
		// No shot can happen in the first 2 seconds after Start.
		Invoke ("AllowFireNow", 2f);

		if (GetComponent<MobileAttackEnemyAI> ()) {
			fireAnimationOfMobileAI = GetComponent<MobileAttackEnemyAI> ().AttackAnimations [0];
		} else {
			fireAnimationOfMobileAI = fireAnimation;
		}
	}

	void AllowFireNow()
	{
		allowFire = true;
	}

	void OnEnable() {
		PlayerPos = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {



		// Rewinding the clip once it passes its end lets it loop, and each new loop re-arms firing
		// straight away.
		if ( GetComponent<Animation>()[fireAnimation.name].normalizedTime > 1)      //For AnimationClip fireAnimation (Firing Animation)
		{
			GetComponent<Animation>()[fireAnimation.name].normalizedTime = 0f;
			allowFire = true;
		}

		if (Time.time > nextFire) {

			if (allowFire == true) {
			
				if (GetComponent<Animation> ().IsPlaying ("SittingLookingAround") == false && GetComponent<Animation> ().IsPlaying ("HitFromFront") == false) {
					
					allowFire = false;

					// Firing is locked until this Invoke or the clip rewind above sets allowFire
					// again.
					Invoke ("AllowFireNow", fireRate);            //Enabling allowFire after Random.Range(2,5) No. of seconds. 


				
					if ((GetComponent<Animation>().IsPlaying(fireAnimation.name) && GetComponent<Animation> () [fireAnimation.name].normalizedTime > 0.15f))       // Added normalizedTime>0.15f to fix bug that bullet Clone is created immediately(for certain enemies) when Animation run.      
					
					{
						bulletCloneMade = Instantiate (BulletPrefab, bulletFiredPos.transform.position, Quaternion.identity) as GameObject;

						fireEffectClone = Instantiate (FireEffectPrefab, bulletFiredPos.transform.position, FireEffectPrefab.transform.rotation) as GameObject;
						fireEffectClone.transform.LookAt (PlayerPos.transform.position);

						// Bullets get 2000 force units on "Level8" and 1500 everywhere else.
						if (Application.loadedLevelName == "Level8") {
							bulletCloneMade.GetComponent<Rigidbody> ().AddForce (bulletFiredPos.transform.forward * 2000f);
						} else {
							bulletCloneMade.GetComponent<Rigidbody> ().AddForce (bulletFiredPos.transform.forward * 1500f);
						}

						if (PlayerPrefs.GetString ("SoundOn") == "True") {
							if (GameController.isGameOver == false) {
								
									
								GetComponent<AudioSource> ().PlayOneShot (fireSounds [Random.Range (0, fireSounds.Length)], 2);

							}
						}
					} else if (GetComponent<Animation> ().IsPlaying (fireAnimationOfMobileAI.name) && GetComponent<Animation> () [fireAnimationOfMobileAI.name].normalizedTime > 0.15f) {
							
						bulletCloneMade = Instantiate (BulletPrefab, bulletFiredPos.transform.position, Quaternion.identity) as GameObject;

						fireEffectClone = Instantiate (FireEffectPrefab, bulletFiredPos.transform.position, FireEffectPrefab.transform.rotation) as GameObject;
						fireEffectClone.transform.LookAt (PlayerPos.transform.position);

						if (Application.loadedLevelName == "Level8") {
							bulletCloneMade.GetComponent<Rigidbody> ().AddForce (bulletFiredPos.transform.forward * 2000f);
						} else {
							bulletCloneMade.GetComponent<Rigidbody> ().AddForce (bulletFiredPos.transform.forward * 1500f);
						}

						if (PlayerPrefs.GetString ("SoundOn") == "True") {
							if (GameController.isGameOver == false) {

								GetComponent<AudioSource>().PlayOneShot (fireSounds [Random.Range (0, fireSounds.Length)], 2);

							}
						}
					}

					// This runs even when neither clip was far enough along to spawn a bullet.
					// With fireRate 3 and a gate passed at Time.time 10, the next try comes after
					// 13.
					nextFire = Time.time + fireRate;

				}

			}
		}


	}

	void LateUpdate()
	{
		// Runs after animation has posed the muzzle, so its final aim each frame points at the
		// player.
		bulletFiredPos.LookAt (PlayerPos.transform.position);
	}

	void OnDisable()
	{
		// A re-enabled enemy can fire without waiting for the lock to clear.
		allowFire = true;
	}
}
