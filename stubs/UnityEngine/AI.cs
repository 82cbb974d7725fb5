// Stand-in for the Unity engine: the navigation agent, walking straight to its destination.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		bool isStopped;
		bool hasPath;
		Vector3 target;
		public Vector3 destination { get => target; set { target = value; hasPath = true; } }

		public bool SetDestination (Vector3 target) { destination = target; return true; }
		public void Stop (bool stopUpdates) => isStopped = true;
		public void Resume () => isStopped = false;

		/// <summary>While enabled and not stopped, moves straight toward destination at speed; stops within stoppingDistance.</summary>
		internal void Step ()
		{
			if (!enabled || isStopped || !hasPath) return;
			Vector3 to = destination - transform.position;
			float left = to.magnitude;
			if (left <= stoppingDistance) return;
			transform.position += to.normalized * System.Math.Min(left, speed * Time.deltaTime);
		}
	}
}
