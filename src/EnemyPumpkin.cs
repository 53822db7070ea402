/*
 * A jumping melee enemy. It swaps patrol and chase for the jump versions, and its hitbox opens 0.5
 * s into the attack for 0.17 s.
 */
using System.Collections;
using UnityEngine;

public class EnemyPumpkin : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "Pumpkin_idle";
        parameter.MOVE = "Pumpkin_idle";
        parameter.ATTACK = "Pumpkin_attack";
        parameter.HURT = "Pumpkin_hurt";
        parameter.DIE = "Pumpkin_die";
        states[StateType.patrol] = new JumpPatrolState(this);
        states[StateType.chase] = new JumpChaseState(this);
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.5f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.17f);
        attackColl.enabled = false;
    }
}
