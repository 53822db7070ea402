/*
 * Falling hazard: touching a layer-12 trigger turns its circle collider solid, sets gravity to 8
 * and removes it after 3 seconds. Every collision damages an Enemy or Boss by 100 × room level and
 * the Player by a tenth of max health. The first layer-8 contact starts its roll.
 */
using UnityEngine;


public class Totem : MonoBehaviour
{
    Rigidbody2D rb;
    CircleCollider2D coll;
    BoxCollider2D boxColl;
    public AudioClip au;
    int speed = 10;
    /// <summary>
    /// Number of layer-8 contacts that can still start a roll.
    /// </summary>
    int landings = 1;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<CircleCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.layer == 12)
        {
            rb.gravityScale = 8;
            coll.isTrigger = false;
            Destroy(gameObject, 3);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            // Damage scales with room level, e.g. level 4 gives 400; each new collision applies it
            // again.
            collision.gameObject.GetComponent<EnemyFather>().Hit(100 * ManagerFather.instance.roomLevel,
                999, transform, 200, 0, 0, 1, out _);
        }
        else if (collision.gameObject.CompareTag("Boss"))
        {
            collision.gameObject.GetComponent<BossFather>().Hit(100 * ManagerFather.instance.roomLevel,
                999, transform, 200, 0, 0, 1, out _);
        }
        else if (collision.gameObject.CompareTag("Player"))
        {
            // A tenth of max health, e.g. 500 gives 50.
            collision.gameObject.GetComponent<PlayerFather>().Hit(ManagerFather.instance.player.health_max / 10,
                999, transform, 200, 0);
        }

        // Only one landing counts. The first layer-8 contact rolls the totem at speed 10 in a random
        // direction, shakes the camera and makes it follow the totem.
        if(collision.gameObject.layer == 8)
        {
            if(landings > 0)
            {
                landings--;
                // Integer Range excludes 2, so 0 or 1 picks each direction with equal chance.
                if(Random.Range(0,2) == 0)
                {
                    rb.velocity = new Vector2(speed, 0);
                }
                else
                {
                    rb.velocity = new Vector2(-speed, 0);
                }
                GameManager.Instance.PlayAudio(au, 1.85f);
                // The camera is looked up by the name "Main Camera" on each call.
                GameObject.Find("Main Camera").GetComponent<CameraShakeEffect>().Trigger(3, new Vector3(0.3f, 0.3f, 0));
                GameObject.Find("Main Camera").GetComponent<CameraFallow>().NewFallow(transform, 2.5f);
            }
        }
    }
}
