/*
 * Flies a helicopter along a chain of points. While currentPoint is 0 it only climbs at 2 units
 * per second. After that it turns smoothly toward the current point. It moves forward only once a
 * forward raycast has hit a collider tagged "HelIForwardPoint"; that flag is never cleared, so
 * moving stays on from then. Coming within 1 unit of targetPoints[1] ends the game as a failed
 * mission, so targetPoints needs at least two entries.
 */
using UnityEngine;

public class FlyHeliAtPath : MonoBehaviour {


	public GameObject[] targetPoints;
	public float heliMovmentSpeed;
	public int currentPoint = 0;
	public GameObject actualHeli;

	private bool moveTrue;

	public GameObject BaseCommanderInfo;

	void Start () {
		
	}
	
	
	void Update () {

		if (currentPoint == 0) {
			transform.Translate (0, Time.deltaTime * 2, 0);
		} else {
			// Slerp by Time.deltaTime covers only a fraction of the remaining turn each frame, so
			// the heading eases in rather than snapping.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPoints [currentPoint].transform.position - transform.position), Time.deltaTime);

			Vector3 forward = transform.TransformDirection (0, 0, heliMovmentSpeed);

			if (moveTrue) {
				
				GetComponent<Rigidbody>().MovePosition (GetComponent<Rigidbody>().position + forward * Time.deltaTime);

				BaseCommanderInfo.SetActive (true);
			}

		}

		// currentPoint stops at the last point.
		if (currentPoint < targetPoints.Length - 1 && Vector3.Distance (transform.position, targetPoints [currentPoint].transform.position) < 1f) {
			currentPoint++;
		}

		Vector3 fwd = transform.forward; 
		RaycastHit hit;
		// The ray starts 0.3 units above the pivot. The debug lines only show in the editor.
		if (Physics.Raycast (transform.position + new Vector3 (0, 0.3f, 0), fwd, out hit)) {
			Vector3 incidentVec = hit.point - transform.position;
			Vector3 reflectedVec = Vector3.Reflect (incidentVec, hit.normal);
			Debug.DrawLine (transform.position,  hit.point, Color.red);

			Debug.DrawRay(hit.point,reflectedVec,Color.green);

			print(hit.collider.tag);


			if (hit.collider.tag == "HelIForwardPoint") {
				moveTrue = true;
			}


		}

			if (Vector3.Distance ( gameObject.transform.position, targetPoints [1].transform.position) < 1f) {
				GameController.isGameOver = true;
				GameController.isMissionFailedUnKilled = true;
			}
		
	}
}
