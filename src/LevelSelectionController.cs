using UnityEngine;

/// <summary>
/// Holds raycast fields only; Start and Update do nothing each frame.
/// </summary>
public class LevelSelectionController : MonoBehaviour {
    Vector3 worldPos;
    RaycastHit hit;
		public Ray ray;
	// Use this for initialization
	void Start () 
	{
		
    
  } 
	
	// Update is called once per frame
	void Update () 
	{  
	}
}
