using UnityEngine;

/// <summary>
/// 抛出的刚体子弹
/// </summary>
public class RigibodyEnemyBall : EnemyBallFather
{
}
