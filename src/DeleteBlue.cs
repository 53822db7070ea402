/*
 * A trigger zone that drains the player's blue by deleteBlue on contact, never going below zero,
 * and shows a tip with the amount.
 */
using UnityEngine;

public class DeleteBlue : MonoBehaviour
{
    public int deleteBlue;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (ManagerFather.instance.player.blue >= deleteBlue)
                ManagerFather.instance.player.blue -= deleteBlue;
            else
                ManagerFather.instance.player.blue = 0;
            // The tip always shows the full deleteBlue, even when the player had less and was set
            // to zero.
            ManagerFather.instance.TipText("战栗，能量-" + deleteBlue, new Vector4(0, 175, 200, 255), collision.gameObject.transform);
        }
    }
}
