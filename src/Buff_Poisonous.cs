/*
 * Applies poison damage over time. SetUp stores the target, the duration and the damage per tick.
 * OnStart attaches a particle and starts Hit, which damages the target's PlayerFather once a
 * second. OnStop ends the ticking when EffectBuff's timer runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Buff_Poisonous : EffectBuff
{
    int countTime = 1;
    int hurt;
        
    /// <summary>
    /// Hides the base SetUp with a version that also takes the damage. It must run before Start so
    /// that trans and hurt are set when OnStart runs.
    /// </summary>
    public void SetUp(Transform tran, float time, int hurt)
    {
        base.SetUp(tran, time);
        this.hurt = hurt;
    }
    public override void OnStart()
    {
        effect = Object.Instantiate(Resources.Load("Particel/Poisonous") as GameObject, trans);

        StartCoroutine(Hit());
    }

    IEnumerator Hit()
    {
        yield return new WaitForSeconds(1);
        trans.GetComponent<PlayerFather>().Hit(hurt, 999, this.transform, 0, 0, false, true, true, true);
        // Each tick starts a fresh Hit and waits on it, so ticks repeat every 1 s for as long as
        // the component lives.
        yield return StartCoroutine(Hit());
    }

    public override void OnStop()
    {
        // Stops ticking before the destroy, so no tick lands after the buff ends.
        StopAllCoroutines();

        Object.Destroy(effect);
        Object.Destroy(this);
    }
}
