/*
 * Finds the player and the blood overlay object by name in Awake, removes the rocket after five
 * seconds, and on any collision spawns an explosion at the first contact point, starting the
 * overlay only when the hit object is tagged Player.
 */
using UnityEngine;

public class RocketHitDetection : MonoBehaviour
{
    private GameObject target;
    private GameObject OnScreenBloodEffectTankGO;
    public GameObject explosionPrefab;
    public AudioClip explosionSound;

	void Awake()
    {
        target = GameObject.Find("Player");
        OnScreenBloodEffectTankGO = GameObject.Find("OnScreenBloodEffectTank");
    }

	void Start () 
    {
        Destroy(gameObject, 5);
	}
	
	void Update () 
    {
	    // Relies on Awake having found Player; coming within one unit only logs, since the overlay
	    // is started in OnCollisionEnter.
	    if(Vector3.Distance(gameObject.transform.position, target.transform.position) < 1f)
        {
            print ("i have hit player");
        }
	}

    void OnCollisionEnter(Collision other)
    {
        print(other.gameObject.name);
        Instantiate(explosionPrefab, other.contacts[0].point, Quaternion.identity);
        if(other.gameObject.tag == "Player") 
        {
            print ("i have hit player");
            // The overlay component is enabled before tankHit is called, and the rocket lingers
            // 0.3 seconds after hitting the player.
            OnScreenBloodEffectTankGO.GetComponent<OnscreenBlood>().enabled = true;
            OnScreenBloodEffectTankGO.GetComponent<OnscreenBlood>().tankHit();           
            Destroy(gameObject, .3f);
        }
    }

}
