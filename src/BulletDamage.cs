using UnityEngine;

public class BulletDamage : MonoBehaviour {
	public float damageAmount = 10f;
	public GameObject metalHitEffect;
	public GameObject woodHitEffect;
	public GameObject snowHitEffect;
	public GameObject concreteHit;
	public GameObject redRockHit;

	HealthHandler HHScript;
	RaycastHit hit;
	Vector3 fwd;
	bool thisBulletHit;


	void Awake () {
		// Needs scene objects named HealthHandler and Player to exist when the bullet spawns.
		HHScript = GameObject.Find ("HealthHandler").GetComponent<HealthHandler>();
		thisBulletHit = false;
	}

	void Start () {
		transform.LookAt(GameObject.Find("Player").transform.position);

	}
	void LateUpdate () {
		// The ray follows the bullet's own forward for 30 units.
		fwd = transform.forward;
		if (Physics.Raycast (transform.position, fwd, out hit, 30)) {
			Debug.DrawLine (transform.position, hit.point);
			if (hit.collider.gameObject.name == "Player") {
				// Damage is triggered by enabling HealthHandler, not by a direct call.
				HHScript.enabled = true;
				thisBulletHit = true;
				Destroy (this.gameObject);
			}
		}
	}
		

	void OnCollisionEnter (Collision Other) {
		if (Other.gameObject.name == "Player") {
			HHScript.enabled = true;
			thisBulletHit = true;
		}

		if (Other.gameObject.tag == "Concrete") {
			Instantiate (concreteHit, Other.contacts [0].point, Quaternion.identity);
		} else if (Other.gameObject.tag == "RedRock") {
			Instantiate (redRockHit, Other.contacts [0].point, Quaternion.identity);
		}
		// A missing ApplyDamage receiver on the prisoner is not an error.
		if (Other.gameObject.name == "Prisoner") {
			Other.gameObject.SendMessage ("ApplyDamage", damageAmount, SendMessageOptions.DontRequireReceiver);
		}
			// The bullet is destroyed on any collision, whatever it hit.
			Destroy (gameObject);
		
	}
}
