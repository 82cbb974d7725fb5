using UnityEngine;

public class ChildEnemyDeathCode : MonoBehaviour
{
    public GameObject enemyToBeDestroyed;
    public GameObject DeadBodyReplacement;
    private Vector3 myScale;
    public bool stopTank;

    public GameObject bloodPrefab;
    GameObject bloodEffect;

    private void Start()
    {
        // Scale is copied before destruction so the replacement matches the enemy's size.
        this.myScale = this.enemyToBeDestroyed.transform.localScale;
        // Destroy takes effect at the end of the frame, so the transform below can still be read.
        Destroy(this.enemyToBeDestroyed);

        GameObject replacement = Instantiate(this.DeadBodyReplacement, this.enemyToBeDestroyed.transform.position, this.enemyToBeDestroyed.transform.rotation);
        replacement.transform.localScale = this.myScale;

        bloodEffect = Instantiate(bloodPrefab, this.enemyToBeDestroyed.transform.position + new Vector3(0, 1.5f, 0), this.enemyToBeDestroyed.transform.rotation);

        if (this.stopTank)
        {
            // Needs a hoMove on this object; speed 0 halts the tank.
            this.gameObject.GetComponent<hoMove>().ChangeSpeed(0f);
        }

        // The dead body lasts 0.1 s and the blood effect 0.5 s.
        Destroy(replacement, 0.1f);

        Destroy(bloodEffect, 0.5f);

    }
    void Update()
    {
    }
}
