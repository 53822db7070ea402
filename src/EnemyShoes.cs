/*
 * A melee enemy with a fast strike: the hitbox opens 0.17 s into the attack and closes 0.17 s
 * later.
 */
using System.Collections;
using UnityEngine;

public class EnemyShoes : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "Shoes_idle";
        parameter.MOVE = "Shoes_move";
        parameter.ATTACK = "Shoes_attack";
        parameter.HURT = "Shoes_hurt";
        parameter.DIE = "Shoes_die";
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.17f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.17f);
        attackColl.enabled = false;
    }

}
