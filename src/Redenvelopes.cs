/*
 * Falling projectile: it starts at an x offset of -15 to 14 from its parent and a height of 10 to
 * 15, then falls under reduced gravity.
 */
using UnityEngine;

public class Redenvelopes : EnemyBallFather
{
	private Rigidbody2D rb;
	protected override void Start()
	{
		base.Start();
		rb = GetComponent<Rigidbody2D>();
		transform.position = new Vector3(parent.position.x + Random.Range(-15,15),Random.Range(10,16),0);
	}

	protected override void Update()
	{
		base.Update();
		// Gravity scale is set to 0.2 again every frame.
		rb.gravityScale = 0.2f;
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		Attack(collision);
	}
}
