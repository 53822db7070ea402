/*
 * Short-lived explosion: on start it plays its clip and removes itself after one second, and the
 * first Player, Enemy or Boss to enter its trigger is hit with the damage and accuracy passed to
 * SetData beforehand.
 */
using UnityEngine;


public class Boom : MonoBehaviour
{
    Collider2D coll;
    public AudioClip boom;
    int hurt;
    float acc;
    void Start()
    {
        coll = GetComponent<Collider2D>();
        Destroy(gameObject, 1f);
        GameManager.Instance.PlayAudio(boom, 1);
    }

    public void SetData(int h, float a)
    {
        hurt = h;
        acc = a;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.GetComponent<PlayerFather>().Hit(hurt, acc, transform, 100, 100);
            // Destroying this collider after the first hit means later contacts raise no trigger
            // events, so one blast damages one target.
            Destroy(coll);
        }
        else if(collision.gameObject.CompareTag("Enemy"))
        {
            collision.GetComponent<EnemyFather>().Hit(hurt, acc, transform, 50, 50, 0, 1, out _);
            Destroy(coll);
        }
        else if (collision.gameObject.CompareTag("Boss"))
        {
            collision.GetComponent<BossFather>().Hit(hurt, acc, transform, 50, 50, 0, 1, out _);
            Destroy(coll);
        }
    }
}
