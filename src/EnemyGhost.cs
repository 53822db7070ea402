/*
 * A flying enemy. Patrol and chase both use FlyChaseState, and it starts drifting with a random
 * velocity. Its attack fires a PointEnemyBall 0.25 s in.
 */
using System.Collections;
using UnityEngine;

public class EnemyGhost : EnemyFather
{
    public Vector2 vector2;
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        parameter.IDLE = "ghost_idle";
        parameter.MOVE = "ghost_idle";
        parameter.ATTACK = "ghost_attack";
        parameter.HURT = "ghost_hurt";
        parameter.DIE = "ghost_die";
        states[StateType.patrol] = new FlyChaseState(this);
        states[StateType.chase] = new FlyChaseState(this);
        // The integer ranges give x from -2 to 2 and y from -2 to 1.
        parameter.rb.velocity = new Vector2(Random.Range(-2, 3), Random.Range(-2, 2));
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.25f);
        var ball = Instantiate(enemyBall, transform).GetComponent<PointEnemyBall>();
        ball.SetData(parameter.power, parameter.accurate, FindPlayer(), parameter.layer + 1, 5f);
        // The ball's direction is the normalized x and y of Abs(FindPlayer()).
        ball.dir = new Vector2(Abs(FindPlayer()).x, Abs(FindPlayer()).y).normalized;
    }
}
