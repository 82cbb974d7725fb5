/*
 * Moves a prisoner's NavMeshAgent and picks its animation each frame from whether any
 * EnemyRoot-tagged objects remain and from the shared lockBroken flag. While enemies remain, the
 * player has fired and the lock is intact, it runs to random patrol points; otherwise it walks to
 * the first point. Once no enemies remain, it shows the lock and, after lockBroken becomes true,
 * walks to the exit point while the door opens.
 */
using UnityEngine;
using UnityEngine.AI;



public class PrisonerAI : MonoBehaviour {
	public GameObject[] patrolPointsInsidePrison;
	NavMeshAgent myAgent;
	public AnimationClip runInside;
	public AnimationClip[] afraidAnims;
	int currentDest;
	bool selectNextPt = true;
	public GameObject AfterMissionCompletePoint;
	public static bool lockBroken;
	public GameObject door;
	public GameObject lockGO;
	// Use this for initialization
	void Start () {
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		door.GetComponent<Animation> () ["DoorOpening"].wrapMode = WrapMode.ClampForever;
		// The flag is static and shared by every prisoner, so each Start resets it.
		lockBroken = false;
	}

	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectsWithTag ("EnemyRoot").Length > 0) {
			if (FPSInputController.firstFire && lockBroken == false) {
				if (selectNextPt) {
					selectNextPt = false;
					// The 5 s timer reopens the gate, so the destination changes at most every
					// five seconds.
					Invoke ("selectNextPtTrue", 5f);
					currentDest = Random.Range (0, patrolPointsInsidePrison.Length);  
					myAgent.SetDestination (patrolPointsInsidePrison [currentDest].transform.position);
				}
				if (Vector3.Distance (transform.position, patrolPointsInsidePrison [currentDest].transform.position) < 0.5f) {
					idleAnimPlay ();
				} else {
					runInPrison ();
				}
			} else {
				myAgent.SetDestination (patrolPointsInsidePrison [0].transform.position);
				if (Vector3.Distance (transform.position, patrolPointsInsidePrison [0].transform.position) < 0.5f) {
					idleAnimPlay ();
				} else {
					GetComponent<Animation> ().Play ("maleWalk", PlayMode.StopAll);
				}
			} 	
		} else {
			if (lockGO) {
				lockGO.SetActive (true);
			}
			if (lockBroken) {
				myAgent.speed = 1.8f;
				GetComponent<Animation>().Play("maleWalk", PlayMode.StopAll);
				myAgent.SetDestination (AfterMissionCompletePoint.transform.position);

			} else {
				idleAnimPlay ();
			}
		}
		if (lockBroken) {
			door.GetComponent<Animation>().Play("DoorOpening", PlayMode.StopAll);
		}
		// This check runs after every branch, so near the exit the afraid clip replaces the walk
		// started above.
		if(Vector3.Distance(gameObject.transform.position, AfterMissionCompletePoint.transform.position) <0.5f){
			idleAnimPlay();
		}
	}
	void selectNextPtTrue(){
		selectNextPt = true;
	}
	void runInPrison(){
		GetComponent<Animation> ().Play (runInside.name, PlayMode.StopAll);
	}
	void idleAnimPlay(){
		GetComponent<Animation> ().Play (afraidAnims [0].name, PlayMode.StopAll);
	}
}
