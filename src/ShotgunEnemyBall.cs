/*
 * Projectile that flies in a random direction chosen at Start and attacks on contact.
 */
using UnityEngine;

public class ShotgunEnemyBall : EnemyBallFather {
    /// <summary>
    /// 攻击碰撞体
    /// </summary>
    public Collider2D attackColl;
    
    
    private Vector2 dir;
    
    /// <summary>
    /// 速度
    /// </summary>
    public float speed = 5f;
	protected override void Start()
	{
        // Start does not call base.Start; it sets the ManagerFather singleton itself by finding
        // the GameManager object.
        ManagerFather.instance = GameObject.Find("GameManager").GetComponent<ManagerFather>();
        attackColl = GetComponent<PolygonCollider2D>();
        // insideUnitCircle can be short or near zero, so the actual speed ranges from about 0 up
        // to speed.
        dir = Random.insideUnitCircle;
	}

	protected override void Update()
	{
        base.Update();
        transform.position += new Vector3(dir.x*speed*Time.deltaTime, dir.y * speed * Time.deltaTime,0);
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
        Attack(collision);
	}
}
