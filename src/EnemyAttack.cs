/*
 * A melee hitbox script. When an object tagged "Player" enters, it calls PlayerFather.Hit with the
 * parent Enemy's power and accuracy and zero knockback.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    private Collider2D attackColl;
    private Enemy enemy;

    // Start is called before the first frame update
    void Start()
    {
        attackColl = GetComponent<PolygonCollider2D>();
        // The script needs to sit on a direct child of an Enemy, because it reads its stats
        // through transform.parent.
        enemy = transform.parent.GetComponent<Enemy>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.GetComponent<PlayerFather>().Hit(enemy.parameter.power, enemy.parameter.accurate, transform, 0, 0, false, true, true, true);
        }
    }
}
