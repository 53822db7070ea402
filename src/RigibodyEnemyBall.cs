using UnityEngine;

/// <summary>
/// 抛出的刚体子弹: the thrower pushes its Rigidbody2D and gravity bends the arc; it dies on the hero or a wall
/// </summary>
public class RigibodyEnemyBall : EnemyBallFather
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Attack(collision, true);
    }
}
