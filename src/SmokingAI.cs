/*
 * Drives cigarette effects from the playback position of a looping smoking animation. Start
 * remembers the smoke particles' start speed. Each frame, Update wraps the animation back to 0
 * once it passes 1, then sets the smoke speed and turns the puff and burning objects on or off by
 * which window of the cycle the animation is in.
 */
using UnityEngine;

public class SmokingAI : MonoBehaviour
{

    public GameObject SmokeOfCigarette;
    public GameObject PuffSmoke;
    public AnimationClip playerSmoking;

    public GameObject burningObject;

    float smokeSpeed;

	// Use this for initialization
	void Start () {

        smokeSpeed = SmokeOfCigarette.GetComponent<ParticleSystem>().startSpeed;
	
	}
	
	// Update is called once per frame
	void Update () {

        // A value such as 1.02 is reset to 0, so the windows below repeat on every cycle.
        if(this.GetComponent<Animation>()[playerSmoking.name].normalizedTime > 1)
        {
            this.GetComponent<Animation>()[playerSmoking.name].normalizedTime = 0;
        }


        // Between 0.23 and 0.33, and between 0.8 and 0.9, the smoke stops leaving the cigarette;
        // elsewhere it gets its saved speed back.
        if(((this.GetComponent<Animation>()[playerSmoking.name].normalizedTime > .23f) &&
           (this.GetComponent<Animation>()[playerSmoking.name].normalizedTime < .33f)) ||
           ((this.GetComponent<Animation>()[playerSmoking.name].normalizedTime > .8f) &&
            (this.GetComponent<Animation>()[playerSmoking.name].normalizedTime < .9f)))
        {
            SmokeOfCigarette.GetComponent<ParticleSystem>().startSpeed = 0;
        }
        else
        {
            SmokeOfCigarette.GetComponent<ParticleSystem>().startSpeed = smokeSpeed;
        }

        if(((this.GetComponent<Animation>()[playerSmoking.name].normalizedTime > .35f) &&
           (this.GetComponent<Animation>()[playerSmoking.name].normalizedTime < .5f)) ||
           ((this.GetComponent<Animation>()[playerSmoking.name].normalizedTime > .85f) &&
            (this.GetComponent<Animation>()[playerSmoking.name].normalizedTime < .99f)))
        {
            PuffSmoke.SetActive(true);
        }
        else
        {
            PuffSmoke.SetActive(false);
        }


        // The burning object shows only from 0.23 to 0.27, at the start of the first no-smoke
        // window.
        if((this.GetComponent<Animation>()[playerSmoking.name].normalizedTime > .23f) &&
           (this.GetComponent<Animation>()[playerSmoking.name].normalizedTime < .27f))
            {
                burningObject.SetActive(true);
            }
            else
            {
                burningObject.SetActive(false);
            }
    }
}
