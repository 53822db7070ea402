/*
 * A melee enemy that turns its hitbox on 0.25 s into the attack and off again 0.17 s later.
 */
using System.Collections;
using UnityEngine;

public class EnemyDumplings : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "Dumplings_idle";
        parameter.MOVE = "Dumplings_move";
        parameter.ATTACK = "Dumplings_attack";
        parameter.HURT = "Dumplings_hurt";
        parameter.DIE = "Dumplings_die";
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.25f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.17f);
        attackColl.enabled = false;
    }
}
