/*
 * A ranged enemy that, 0.75 s into its attack, lobs a BeerBall from `point` toward its current
 * target. It waits 5 s between attacks, and each ball lives 5 s.
 */
using System.Collections;
using UnityEngine;

public class EnemyBeer : EnemyFather
{
    public Transform point;
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "beer_idle";
        parameter.MOVE = "beer_move";
        parameter.ATTACK = "beer_attack";
        parameter.HURT = "beer_hurt";
        parameter.DIE = "beer_die";
        attackCD = 5;
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.75f);
        // pointA and pointB are set here, after Instantiate but before BeerBall.Start runs,
        // because Start reads both of them.
        BeerBall ball = Instantiate(enemyBall, point).GetComponent<BeerBall>();
        ball.SetData(parameter.power, parameter.accurate, parameter.killTra, parameter.layer, 5f);
        ball.pointA = point;
        ball.pointB = parameter.killTra;
    }
}
