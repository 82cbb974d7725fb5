/*
 * Does nothing until BinocAnimSkipBtn.skipClicked is set; then it moves a NavMeshAgent character
 * along runningPoints. Before FPSInputController.firstFire it walks at patrolspeed, waiting
 * waitForNextPoint at each point before the delayed SequentialRun picks the next one. After
 * firstFire, with a 0.75 s delay, it runs at runningSpeed and advances as soon as it arrives. Both
 * phases end at the last running point. There the agent is disabled, the object's height is set to
 * 128.78, and Heli's level6HelicopterAI is enabled 2 s later. ObjectiveFailed follows 5 s later
 * when walking or 10 s later when running.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level6ObjectiveAI : MonoBehaviour {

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
		public GameObject Heli;
		public GameObject CanvasFailedReason;
		public Text objectiveFailReasonText;
	// Use this for initialization
	void Start () {
		navAgent = this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
			// A speed of 0 holds the agent still until Update sets a walk or run speed, which only
			// happens after skipClicked.
			navAgent.speed = 0f;
			navAgent.stoppingDistance = stopDistance;
			navAgent.destination = runningPoints[RunIndex].transform.position;
			// Here the first destination is taken from runningPoints, leaving RunIndex at 1, so
			// the walk also follows the running route.
			SelectFirstPatrolDest();
	}
	
	// Update is called once per frame
	void Update () {

		// This return also skips the firstFire check, so the run cannot be armed before the skip.
		if(!BinocAnimSkipBtn.skipClicked)
			return;

		if(!FPSInputController.firstFire)
			ActivateToRun= false;
		
		else if(FPSInputController.firstFire && !ActivateToRun)
			Invoke("ActivationForRun",0.75f);
		if(!ActivateToRun && !isStatic)
		{	
					
			// No stop or idle clip here; the agent's stoppingDistance holds it in place.
			// SequentialRun stops advancing at Length, so the walk halts at the last running
			// point.
			if(Vector3.Distance(transform.position,currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				
				Invoke("SequentialRun",waitForNextPoint);
				getInDestSelectionSequential = false;
					
			}
			else if(Vector3.Distance(transform.position,currentDest.position) > stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;
				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				GetComponent<Animation>().CrossFade(walkAnim.name,0.2f,PlayMode.StopAll);		
			}
			// The same end sequence as the run phase, but the failure screen comes after 5 s
			// instead of 10.
			if(Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position)<stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				Invoke("FlyHeli",2);
				transform.position = new Vector3(transform.position.x,128.78f,transform.position.z);
				Invoke("ObjectiveFailed",5);
			}
			
		}
		else if(ActivateToRun)
		{
				// SequentialRun can leave RunIndex equal to Length during the walk phase. Clamping
				// keeps the index valid, also once the agent is off.
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = runningPoints.Length - 1;
				}
			if(navAgent.enabled)
			{
			navAgent.destination = runningPoints[RunIndex].transform.position;
			navAgent.Resume();
			}
			GetComponent<Animation>().CrossFade(runAnim.name,0.01f,PlayMode.StopAll);
			
			navAgent.speed = runningSpeed;
			// On arrival the index is clamped instead of wrapped. With 4 points, reaching point 3
			// makes RunIndex 4, which is set back to 3, so the agent stays aimed at the last
			// point.
			if(Vector3.Distance(transform.position,runningPoints[RunIndex].transform.position)<=stopDistance)
			{	
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				RunIndex++;
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = runningPoints.Length - 1;
				}
				navAgent.destination = runningPoints[RunIndex].transform.position;
				
			}
			// The height set here puts the object at a fixed level, independent of where the route
			// ended.
			if(Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position)<stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				Invoke("FlyHeli",2);
				transform.position = new Vector3(transform.position.x,128.78f,transform.position.z);
				Invoke("ObjectiveFailed",10);
			}
		}
		
	}
	
	void FlyHeli()
	{
		// Only enables the helicopter's level6HelicopterAI; Heli must carry that component.
		Heli.GetComponent<level6HelicopterAI>().enabled = true;
	}
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		CanvasFailedReason.SetActive(true);
		// m_Language defaults to English; any other value keeps the existing text.
		if(PlayerPrefs.GetString("m_Language","English").ToString() == "English")
		{
		objectiveFailReasonText.text = "Terrorist commander has escaped !"; 
		}
		else if(PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
		{
			objectiveFailReasonText.text = "恐怖指挥官逃脱！";
		}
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
		if(runningPoints.Length > 0)
	{
		// The post-increment reads index 0 and leaves RunIndex at 1; an empty runningPoints leaves
		// currentDest null.
		currentDest = runningPoints[RunIndex++].transform;
		getInDestSelectionSequential = true;
	}
		
	}	
	void SequentialPatrol()
	{
		
		if(PatrolIndex < patrolPoints.Length)
	{
			// Loops over patrolPoints, resetting to 0 after the last; with 2 points the order is
			// 0, 1, 0.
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
	// There is no wrap: the walk-phase route ends when RunIndex reaches Length, and later calls do
	// nothing.
	if(RunIndex < runningPoints.Length)
	{
			currentDest = runningPoints[RunIndex].transform;
			RunIndex++;
			getInDestSelectionSequential = true;
	}	
	}
}
