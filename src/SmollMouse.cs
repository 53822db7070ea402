/*
 * Projectile that copies its parent's scale, facing included, and moves horizontally every frame.
 */
using UnityEngine;

public class SmollMouse : EnemyBallFather
{
    public float speed;
    public GameObject partic;
	protected override void Start()
	{
		base.Start();
        transform.localScale = parent.transform.localScale;
        // The particle object takes the same scale so it faces the same way.
        partic.transform.localScale = transform.localScale;
	}

	protected override void Update()
	{
		base.Update();
        // The step is per frame with no deltaTime: speed 0.1 and scale -1 move 0.1 left each
        // frame.
        transform.position += new Vector3(speed*transform.localScale.x,0,0);
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
        Attack(collision);
	}
}
