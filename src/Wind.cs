/*
 * While the player stays in this trigger, its moveVec.y is set to 10 each physics step; the
 * PlayerFather from the first contact is cached and reused.
 */
using UnityEngine;

public class Wind : MonoBehaviour
{
    PlayerFather player;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if(player == null)
            player = collision.GetComponent<PlayerFather>();
            player.moveVec.y = 10;
        }
    }
}
