/*
 * An enemy that loses one hit point each time a collider tagged PlayerWeapon enters its trigger,
 * and shakes in place while it still has hit points. When DeadState runs, it turns off its
 * collider and raises the enemy-dead event, only once.
 */
using UnityEngine;
using System.Collections;

public class DamageDetection : EnemyAI
{
    const string Tag_PlayerWeapon = "PlayerWeapon";
    const string Anim_Hit = "Hit";

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Tag_PlayerWeapon))
        {
            HitPoints--;

            if (HitPoints > 0)
                StartCoroutine(ShakeItBaby());
        }
    }


    protected override void DeadState()
    {
        // The isDead flag means only the first call raises the event, and disabling the collider
        // stops any further weapon hits.
        if (!isDead)
        {
            this.GetComponent<Collider>().enabled = false;

            isDead = true;
            RaiseOnEnemyDead();
        }
    }

    [SerializeField] float shakeDuration = 0.5f, shakeStrength = 5, timeBetweenShakes = 0.2f;
    // Shakes that overlap share the position the first one started from; the last to end restores it.
    Vector3 myStartPos;
    int shakes;
    IEnumerator ShakeItBaby()
    {
        float shakeEndTime = Time.time + shakeDuration;
        var myTrans = transform;

        if (shakes++ == 0)
            myStartPos = myTrans.position;
        WaitForSeconds WFS_timeBetweenShakes = new WaitForSeconds(timeBetweenShakes);

        while (shakeEndTime > Time.time)
        {
            // Each step jitters on X and Z by up to plus or minus shakeStrength around the rest
            // position and leaves the height unchanged.
            myTrans.position = myStartPos + Vector3.forward * Random.Range(-shakeStrength, shakeStrength) + Vector3.right * Random.Range(-shakeStrength, shakeStrength);
            yield return WFS_timeBetweenShakes;
        }

        if (--shakes == 0)
            myTrans.position = myStartPos;
    }
}
