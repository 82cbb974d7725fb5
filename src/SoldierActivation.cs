/*
 * Releases the next enemy wave once the count of EnemyRoot-tagged objects drops below 7 for the
 * object named First 3 Instantiater, or below 5 for second 3 Instantiater; any other name never
 * fires. It activates its non-empty enemy slots and the next spawner, then destroys itself so the
 * release happens once.
 */
using UnityEngine;

public class SoldierActivation : MonoBehaviour
{

    public GameObject[] enemiesFirstActivation;
    public GameObject nextInstantiator;
    float myTimer;

	// Use this for initialization
	void Start () {

        myTimer = 1;
	
	}
	
	// Update is called once per frame
	void Update () {

        if((GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 7 && this.gameObject.name == "First 3 Instantiater") ||
           (GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 5 && this.gameObject.name == "second 3 Instantiater"))
        {
            for(int i=0; i<enemiesFirstActivation.Length; i++)
            {
                if(enemiesFirstActivation[i])
                {
                    enemiesFirstActivation[i].SetActive(true);
                }
            }

            if(nextInstantiator)
            {
                nextInstantiator.SetActive(true);
            }

            Destroy(this.gameObject);
        }
	
	}
}
