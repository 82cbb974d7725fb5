// Stand-in for the hoMove waypoint mover (Simple Waypoint System): no waypoints; while enabled it moves its object straight forward at its speed.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 5f;
	public bool isStopAtFifthPoint;

	void Update ()
	{
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	/// <summary>
	/// Sets the speed; 0 halts the object.
	/// </summary>
	public void ChangeSpeed (float value)
	{
		speed = value;
	}
}
