/*
 * When the heli soldier comes within 0.6 units of this object, the soldier is hidden, the
 * rotator's StartHeli component is enabled if present, and two seconds later the Heli's
 * FlyHeliAtPath component is enabled.
 */
using UnityEngine;

public class SoldierReachHeli : MonoBehaviour
{

    public GameObject heliSoldier;
    public GameObject Heli;
    public GameObject rotator;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(Vector3.Distance(this.gameObject.transform.position, heliSoldier.transform.position) < .6f)
        {
            heliSoldier.SetActive(false);

			if(rotator && rotator.GetComponent<StartHeli>()){
				rotator.GetComponent<StartHeli>().enabled = true;
			}
            Invoke("FlyHeli", 2f);

           
        }
	
	}

    void FlyHeli()
    {
		if(Heli){
        	Heli.GetComponent<FlyHeliAtPath>().enabled = true;	
		}
    }
}
