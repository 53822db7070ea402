/*
 * Poison projectile: on hitting a Player it adds a Buff_Poisonous, or calls SetUp again on the
 * existing one, passing 10f and this projectile's power.
 */
using UnityEngine;

public class Poisonous : EnemyBallFather {
	private void OnTriggerEnter2D(Collider2D collision)
	{
        if (collision.gameObject.CompareTag("Player"))
        {
	        // Checking first keeps a player at one poison component.
	        if (collision.gameObject.GetComponent<Buff_Poisonous>()==null)
	        {
		        collision.gameObject.AddComponent<Buff_Poisonous>().SetUp(collision.transform,10f,power);
		        return;
	        }
	        else
	        {
		        collision.gameObject.GetComponent<Buff_Poisonous>().SetUp(collision.transform,10f,power);
	        }

        }
	}
}
