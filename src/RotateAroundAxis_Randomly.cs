/*
 * Spins the object each frame by the three per-second axis rates, with AlterPosOrNeg re-invoking
 * itself to keep changing the y rate: the first mode ramps it up or down in alternating ten-second
 * phases, and the other mode flips its sign at random intervals.
 */
using UnityEngine;

public class RotateAroundAxis_Randomly : MonoBehaviour 
{
    public float x_Axis;
    public float y_Axis;
    public float z_Axis;
    private int tempEven;
    public bool FirstWayOfAnimationg;
    private bool PosOrNeg = true;


	void Start () 
    {
        if (FirstWayOfAnimationg)
        {
            Invoke("AlterPosOrNeg", 10f);
        }
        else
        {
            Invoke("AlterPosOrNeg", 4f); 
        }
       
	}
	
	void Update () 
    {
        if (FirstWayOfAnimationg)
        {
            if (PosOrNeg)
            {
                // The rate changes by 100 per second, so starting at 0 it reaches 1000 after ten
                // seconds and returns to 0 ten seconds later.
                y_Axis += Time.deltaTime * 100f;
            }
            else
            {
               y_Axis -= Time.deltaTime * 100f;
            }
        }
	    transform.Rotate (x_Axis * Time.deltaTime, y_Axis * Time.deltaTime, z_Axis * Time.deltaTime);
	}

    void AlterPosOrNeg()
    {
        if (FirstWayOfAnimationg)
        {
            PosOrNeg = !PosOrNeg;
            Invoke("AlterPosOrNeg", 10f);
        }
        else
        {
            y_Axis = y_Axis * -1f;
            // The integer overload returns 1 to 9; even results 2, 4, 6 or 8 become the next delay
            // in seconds, and odd results fall back to 2 seconds.
            tempEven = Random.Range(1, 10);
            if (tempEven % 2 == 0)
            {
                Invoke("AlterPosOrNeg", tempEven);
            }
            else
            {
                Invoke("AlterPosOrNeg", 2);
            }
        }
       
    }
}
