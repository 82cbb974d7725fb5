/*
 * Moves a character with a NavMeshAgent through patrolPoints, with a random idle clip at each
 * stop, until FPSInputController.firstFire is set. Then, 0.75 s later, it runs through
 * runningPoints instead. Patrol arrivals are handled once each through
 * getInDestSelectionSequential: Update clears it, and the delayed SequentialPatrol sets it again
 * with the next point. Coming within stopDistance of the last patrol point or the last running
 * point disables the agent and starts the vehicle's hoMove at speed 4. It also drops this object
 * far below the scene and calls ObjectiveFailed 5 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2ObjectiveAI : MonoBehaviour {

	public bool 	isStatic;
	private UnityEngine.AI.NavMeshAgent navAgent;
	public float 	patrolspeed;
	public float 	runningSpeed;
	public AnimationClip walkAnim,runAnim;
		public GameObject[] patrolPoints;		
		public GameObject[] runningPoints;
		private int PatrolIndex;
		private int RunIndex;
		public float waitForNextPoint = 3.0f;
		public float movementRate = 10.0f; 
		public float stopDistance;
		private bool findNextPoint = true;
		private bool ActivateToRun;
		public float stayAtPatrolPointTime;
		private Transform currentDest;
		private bool getInDestSelectionSequential;
		public AnimationClip[] StaticAnimations;
		public GameObject vehicle;
		public GameObject CanvasFailedReason;
		public Text objectiveFailReasonText;
		private bool comeInGUI;
	// Use this for initialization
	void Start () {
		navAgent = this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
			navAgent.speed = patrolspeed;
			navAgent.stoppingDistance = stopDistance;
			// The destination is set to patrolPoints[0] here, and SelectFirstPatrolDest makes that
			// same point currentDest while leaving PatrolIndex at 1, so the first SequentialPatrol
			// picks patrolPoints[1].
			navAgent.destination = patrolPoints[PatrolIndex].transform.position;
			SelectFirstPatrolDest();
		// Doubles the run clip's playback rate, which needs runAnim and an Animation component on
		// this object.
		GetComponent<Animation>()[runAnim.name].speed = 2;
	}
	
	// Update is called once per frame
	void Update () {
		// While firstFire stays set, a new Invoke is queued every frame until ActivationForRun
		// lands, so several may fire; each one only sets ActivateToRun. Clearing firstFire puts
		// the agent back on patrol the next frame.
		if(!FPSInputController.firstFire)
			ActivateToRun= false;
		
		else if(FPSInputController.firstFire && !ActivateToRun)
			Invoke("ActivationForRun",0.75f);
		if(!ActivateToRun && !isStatic)
		{	
					
			// Clearing the flag makes this block run once per arrival; otherwise a new
			// SequentialPatrol would be queued on every frame of the pause.
			if(Vector3.Distance(transform.position,currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				
				Invoke("SequentialPatrol",waitForNextPoint);
				getInDestSelectionSequential = false;
				// Integer Random.Range excludes the upper bound, so any clip in StaticAnimations
				// can be chosen; an empty array makes the index throw.
				int randomindex = Random.Range(0, StaticAnimations.Length);
				navAgent.Stop(true);
				GetComponent<Animation>().CrossFade(StaticAnimations[randomindex].name,0.01f,PlayMode.StopAll);
			}
			else if(Vector3.Distance(transform.position,currentDest.position) > stopDistance && navAgent.enabled)
			{
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;
				// The walk cross-fade is skipped while HitFromFront plays, so the hit reaction is
				// not cut off.
				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				GetComponent<Animation>().CrossFade(walkAnim.name,0.2f,PlayMode.StopAll);		
			}
				// This runs even while the agent heads elsewhere, so passing within stopDistance
				// of the last patrol point also ends the patrol.
				if(Vector3.Distance(transform.position,patrolPoints[patrolPoints.Length-1].transform.position)<stopDistance)
				{
					navAgent.Stop(true);
					navAgent.enabled = false;
					vehicle.GetComponent<hoMove>().enabled = true;
					vehicle.GetComponent<hoMove>().isStopAtFifthPoint = false;
					vehicle.GetComponent<hoMove>().ChangeSpeed(4);
					transform.position = new Vector3(transform.position.x,-10000f,transform.position.z);
					Invoke("ObjectiveFailed",5);
						
				}	
			
		}
		else if(ActivateToRun)
		{
			if(navAgent.enabled)
			{
			// The destination is reapplied every frame while the agent is on, so a RunIndex change
			// below also holds on later frames.
			navAgent.destination = runningPoints[RunIndex].transform.position;
			navAgent.Resume();
			}
			GetComponent<Animation>().CrossFade(runAnim.name,0.01f,PlayMode.StopAll);
			
			navAgent.speed = runningSpeed;
			if(Vector3.Distance(transform.position,runningPoints[RunIndex].transform.position)<=stopDistance)
			{	
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				// Loops the run route, e.g. with 3 points: 0, 1, 2, then back to 0.
				RunIndex++;
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = 0;
				}
				navAgent.destination = runningPoints[RunIndex].transform.position;
				
			}
			// This is checked after the wrap above, so reaching the last point still triggers the
			// escape in the same frame even though RunIndex is back at 0.
			if(Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position)<stopDistance)
					{
							navAgent.Stop(true);
							navAgent.enabled = false;
							vehicle.GetComponent<hoMove>().enabled = true;
							vehicle.GetComponent<hoMove>().isStopAtFifthPoint = false;
							vehicle.GetComponent<hoMove>().ChangeSpeed(4);
							transform.position = new Vector3(transform.position.x,-10000f,transform.position.z);
							Invoke("ObjectiveFailed",5);
					}
		}
	}

	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		CanvasFailedReason.SetActive(true);
		// The language comes from the m_Language preference, defaulting to English; any other
		// value leaves the text as it was.
		if(PlayerPrefs.GetString("m_Language","English").ToString() == "English")
		{
		objectiveFailReasonText.text = "Agent S has delivered the package !"; 
		}
		else if(PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
		{
			objectiveFailReasonText.text = "代理已交付的包！";
		}
		// Needs an object named GameController carrying a GameController component.
		GameObject.Find("GameController").GetComponent<GameController>().MissionFailed();
	}
	
	void FindNextPointTrue()
	{
				findNextPoint = true;
	}
	
	void ActivationForRun()
	{
		ActivateToRun = true;
	}
	//collect the first destination
	void SelectFirstPatrolDest()
	{
		if(patrolPoints.Length > 0)
	{
		// The post-increment reads index 0 and leaves PatrolIndex at 1; an empty array leaves
		// currentDest null.
		currentDest = patrolPoints[PatrolIndex++].transform;
		getInDestSelectionSequential = true;
	}
		
	}	
	void SequentialPatrol()
	{
		
		// The wrap below keeps PatrolIndex under Length. With 3 points, index 2 picks point 2 and
		// resets to 0.
		if(PatrolIndex < patrolPoints.Length)
	{
			currentDest = patrolPoints[PatrolIndex].transform;
			PatrolIndex++;
			if(PatrolIndex == patrolPoints.Length)
			{
			PatrolIndex=0;
			
		}
			
		getInDestSelectionSequential = true;
	}
	}
	void SequentialRun()
	{
	// There is no wrap here; once RunIndex equals runningPoints.Length, the call does nothing.
	if(RunIndex < runningPoints.Length)
	{
			currentDest = runningPoints[RunIndex].transform;
			RunIndex++;
			getInDestSelectionSequential = true;
	}	
	}
}
