/*
 * Trap trigger: any Enemy, Boss or Player entering it plays a sound and gets a new Buff_Dianji.
 * Enemies and bosses are then moved to the fixed point (6.6, 4.5). The player instead takes one
 * eighth of max health as damage and is moved back to ManagerFather's playerpoint.
 */
using UnityEngine;

public class Dian : MonoBehaviour
{
    EnemyManager enemyManager;
    BoxCollider2D boxColl;
    public AudioClip au;
    void Start()
    {
        boxColl = GetComponent<BoxCollider2D>();
        enemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            GameManager.Instance.PlayAudio(au,1.5f);
            // AddComponent adds a fresh Buff_Dianji on each entry, so repeated entries stack
            // several of them.
            collision.gameObject.AddComponent<Buff_Dianji>().SetUp(collision.transform, 1);
            collision.gameObject.transform.position = new Vector3(6.6f,4.5f,0);
        }
        else if (collision.gameObject.CompareTag("Boss"))
        {
            GameManager.Instance.PlayAudio(au, 1.5f);
            collision.gameObject.AddComponent<Buff_Dianji>().SetUp(collision.transform, 1);
            collision.gameObject.transform.position = new Vector3(6.6f, 4.5f, 0);
        }
        else if (collision.gameObject.CompareTag("Player"))
        {
            GameManager.Instance.PlayAudio(au, 1.5f);
            collision.gameObject.AddComponent<Buff_Dianji>().SetUp(collision.transform, 1);
            // Damage is one eighth of max health, e.g. 800 gives 100.
            collision.gameObject.GetComponent<PlayerFather>().Hit(ManagerFather.instance.player.health_max / 8,
                999, transform, 300, 0);
            collision.gameObject.transform.position = ManagerFather.instance.playerpoint.position;
        }
    }
}
