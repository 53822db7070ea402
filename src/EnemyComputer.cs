/*
 * A ranged enemy that, 0.33 s into its attack, fires a physics ball forward and upward.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EnemyComputer : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "computer_idle";
        parameter.MOVE = "computer_move";
        parameter.ATTACK = "computer_attack";
        parameter.HURT = "computer_hurt";
        parameter.DIE = "computer_die";
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.33f);
        var ball = Instantiate(enemyBall, transform);
        ball.GetComponent<RigibodyEnemyBall>().SetData(parameter.power, parameter.accurate, parameter.killTra,parameter.layer, 2f);
        // The sign of localScale.x gives the facing direction, so a scale of -1 gives a force of
        // (-350, 200).
        ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(350 * transform.localScale.x, 200));
    }
}
