/*
 * Projectile that attacks on trigger contact, passing false as Attack's second argument.
 */
using UnityEngine;

public class QiyeFire : EnemyBallFather {
	protected override void Start()
	{
		base.Start();
		
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
		Attack(collision,false);
	}
}
