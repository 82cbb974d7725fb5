/*
 * Moves a NavMeshAgent character through patrolPoints, pausing at each with a random idle clip,
 * until FPSInputController.firstFire is set. Then, 0.75 s later, it runs through runningPoints at
 * runningSpeed. Each patrol arrival is handled once via getInDestSelectionSequential, which Update
 * clears and the delayed SequentialPatrol sets again. Only the run phase ends the objective: near
 * the last running point the agent is disabled, the object is moved far below the scene, and
 * ObjectiveFailed shows the failure text 5 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level4ObjectiveAI : MonoBehaviour {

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
	// Use this for initialization
	void Start () {
		navAgent = this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
			navAgent.speed = patrolspeed;
			navAgent.stoppingDistance = stopDistance;
			// currentDest is replaced by a random patrol point in SelectFirstPatrolDest, and
			// Update steers there. PatrolIndex stays 0, so the first SequentialPatrol goes to
			// patrolPoints[0].
			navAgent.destination = patrolPoints[PatrolIndex].transform.position;
			SelectFirstPatrolDest();
			// Plays the first static clip at a quarter of normal speed; StaticAnimations needs at
			// least one entry.
			GetComponent<Animation>()[StaticAnimations[0].name].speed = 0.25f;
	}
	
	// Update is called once per frame
	void Update () {
		// While firstFire holds, ActivationForRun is queued every frame until it runs; clearing
		// firstFire returns the agent to patrol.
		if(!FPSInputController.firstFire)
			ActivateToRun= false;
		
		else if(FPSInputController.firstFire && !ActivateToRun)
			Invoke("ActivationForRun",0.75f);
		if(!ActivateToRun && !isStatic)
		{	
					
			// Clearing the flag stops a new SequentialPatrol from being queued on every frame of
			// the waitForNextPoint pause.
			if(Vector3.Distance(transform.position,currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				
				Invoke("SequentialPatrol",waitForNextPoint);
				getInDestSelectionSequential = false;
				int randomindex = Random.Range(0, StaticAnimations.Length);
				navAgent.Stop(true);
				GetComponent<Animation>().CrossFade(StaticAnimations[randomindex].name,0.01f,PlayMode.StopAll);
			}
			else if(Vector3.Distance(transform.position,currentDest.position) > stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;
				// The walk cross-fade waits while HitFromFront plays.
				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				GetComponent<Animation>().CrossFade(walkAnim.name,0.2f,PlayMode.StopAll);		
			}	
			
		}
		else if(ActivateToRun)
		{
			if(navAgent.enabled)
			{
			navAgent.destination = runningPoints[RunIndex].transform.position;
			navAgent.Resume();
			}
			GetComponent<Animation>().CrossFade(runAnim.name,0.01f,PlayMode.StopAll);
				
				navAgent.speed = runningSpeed;
			if(Vector3.Distance(transform.position,runningPoints[RunIndex].transform.position)<=stopDistance)
			{	
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				// The route loops, e.g. with 4 points: 0, 1, 2, 3, 0.
				RunIndex++;
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = 0;
				}
				navAgent.destination = runningPoints[RunIndex].transform.position;
				
			}
			// This runs after the wrap, so arriving at the last point still triggers the escape
			// that frame.
			if(Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position)<stopDistance)
					{
							navAgent.Stop(true);
							navAgent.enabled = false;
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
		// Reads m_Language with English as the default; any other value keeps the existing text.
		if(PlayerPrefs.GetString("m_Language","English").ToString() == "English")
		{
		objectiveFailReasonText.text = "Agent X has escaped from the perimeter!"; 
		}
		else if(PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
		{
			objectiveFailReasonText.text = "代理已经从你的极限逃脱！";
		}
		// Needs a scene object named GameController with a GameController component.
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
	//collect the first random destination
	void SelectFirstPatrolDest()
	{
		if(patrolPoints.Length > 0)
	{
		// The upper bound is exclusive, so any index from 0 to Length - 1 can come up.
		currentDest = patrolPoints[Random.Range(0, patrolPoints.Length)].transform;
		getInDestSelectionSequential = true;
	}
		
	}	
	void SequentialPatrol()
	{
		
		// With 3 points, index 2 picks point 2 and resets the index to 0.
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
	// Once RunIndex reaches Length, this call does nothing.
	if(RunIndex < runningPoints.Length)
	{
			currentDest = runningPoints[RunIndex].transform;
			RunIndex++;
			getInDestSelectionSequential = true;
	}	
	}
}
