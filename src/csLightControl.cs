// Script for fading out a light after a delay

using UnityEngine;

public class csLightControl : MonoBehaviour {
	
	public Light _lihgt;
	
	float _time=0;
	public float Delay=0.5f;
	public float Down=1.0f;
	
	// Update is called once per frame
	void Update () 
	{
		_time+=Time.deltaTime;
		// Intensity stays put for Delay seconds, then falls by Down per second.
		if(_time>Delay)
		{
			if(_lihgt.intensity>0)
			{
				_lihgt.intensity-=(Time.deltaTime*Down);					
			}
			if(_lihgt.intensity<=0)
			{
				// Clamps the intensity so it never ends below zero.
				_lihgt.intensity=0;				
			}
		}
	}
}
