/*
 * A melee enemy that turns its hitbox on 0.25 s into the attack and off again 0.17 s later.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EnemyPillow : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "Pillow_idle";
        parameter.MOVE = "Pillow_move";
        parameter.ATTACK = "Pillow_attack";
        parameter.HURT = "Pillow_hurt";
        parameter.DIE = "Pillow_die";
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.25f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.17f);
        attackColl.enabled = false;
    }

}
