/*
 * Projectile that moves in a straight line along dir at speed units per second and attacks what it
 * touches.
 */
using UnityEngine;

public class PointEnemyBall : EnemyBallFather {
    
    /// <summary>
    /// 方向
    /// </summary>
    public Vector2 dir;
    
    public float speed = 5f;

	protected override void Update()
	{
        base.Update();
        // dir is not normalized, so its length multiplies the speed.
        transform.position += new Vector3(dir.x * speed * Time.deltaTime,dir.y*speed*Time.deltaTime,0);
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
        Attack(collision);
	}
}
