/*
 * Keeps an enemy out of its patrol AI until the shared FPSInputController.firstFire flag is set.
 * Until then it waits 35 seconds, walks at speed 2 to SeePlayerPoint and plays a look-around
 * there. After 7 seconds it turns toward the player with a warning animation, and 2 seconds later
 * it sets firstFire itself. Once firstFire is true, the patrol AI is enabled and this component
 * removes itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class SpecificGameOverCondition : MonoBehaviour
{
    Transform activationPoint;
    NavMeshAgent myAgent;

    public AnimationClip casualWalk;
    public AnimationClip warning;
    public AnimationClip lookAround;

     bool toPlayLookaround = true;

    bool toPlayWarningAnim;

    float myTimer;

	// Use this for initialization
	void Start () {

        myTimer = 0f;

        myAgent = this.gameObject.GetComponent<NavMeshAgent>();

        myAgent.speed = 2;

        activationPoint = GameObject.Find("SeePlayerPoint").transform;
	
	}
	
	// Update is called once per frame
	void Update () {

        myTimer += Time.deltaTime;

        if(FPSInputController.firstFire)
        {
            this.gameObject.GetComponent<EnemypetrolAI>().enabled = true;
            // Only this component is destroyed, not the enemy, so EnemypetrolAI keeps running.
            Destroy(this);
        }
        else
        {
            this.gameObject.GetComponent<EnemypetrolAI>().enabled = false;

            if(myTimer > 35f)
            {

                print("m here"); 
				myAgent.SetDestination(activationPoint.position);

                // The walk cross-fade keeps playing until the agent is within 0.2 units of the
                // point.
                if(Vector3.Distance(transform.position, activationPoint.position) > .2f)
                {
                    GetComponent<Animation>().CrossFade(casualWalk.name,0.7f, PlayMode.StopAll);
                }
                else
                {
                    if(toPlayLookaround)
                    {
                        GetComponent<Animation>().Play(lookAround.name, PlayMode.StopAll);
						Invoke("StopLookAround" , 7);
                    }
                    else if(toPlayWarningAnim)
                    {
						transform.rotation = Quaternion.Slerp(transform.rotation, 
						                                          Quaternion.LookRotation((GameObject.Find("Player")
							                                                      .transform.position - transform.position)),
						                                          Time.deltaTime * 3);																		                                   
						// Zeroing pitch and roll keeps the enemy upright when the player is above
						// or below it; at 60 frames per second the slerp closes about 5% of the
						// remaining turn each frame.
						transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

                        GetComponent<Animation>().Play(warning.name, PlayMode.StopAll);
                    }
                
                }
            }
        }
	
	}

    void StopLookAround()
    {
        toPlayLookaround = false;
        toPlayWarningAnim = true;
        Invoke("ActivateMyAI" , 2);
    }

    void ActivateMyAI()
    {
        FPSInputController.firstFire = true;
    }
}
