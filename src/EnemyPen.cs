/*
 * A dash melee enemy. 0.33 s into the attack it pushes forward with force 300 toward its facing,
 * and 0.253 s later its hitbox opens for 0.253 s. The attack ends about 0.84 s after it starts.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EnemyPen : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "pen_idle";
        parameter.MOVE = "pen_move";
        parameter.ATTACK = "pen_attack";
        parameter.HURT = "pen_hurt";
        parameter.DIE = "pen_die";
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.33f);
        // The sign of localScale.x sets the dash direction.
        parameter.rb.AddForce(new Vector2(300 * transform.localScale.x, 0));
        yield return new WaitForSeconds(0.253f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.253f);
        attackColl.enabled = false;
    }

}
