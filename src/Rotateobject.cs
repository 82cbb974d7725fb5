/*
 * Spins the object about y at speed degrees per second from a random start angle, and enables the
 * root's AudioSource when SoundOn is "True".
 */
using UnityEngine;

public class Rotateobject : MonoBehaviour {

	public float speed;
	
	void Start () {

		transform.Rotate(new Vector3 (0,Random.Range(0f,360f),0));

		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			transform.root.gameObject.GetComponent<AudioSource>().enabled=true;
		}
	
	}

	void Update () {

		transform.Rotate(new Vector3(0,speed*Time.deltaTime,0));
	
	}
}
