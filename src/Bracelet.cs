/*
 * Destroys the object after 3 + lv / 2.5 seconds, so lv 5 lasts 5 seconds.
 */
using UnityEngine;

public class Bracelet : TreasureFather
{
    private float liveTime;
    private void Awake()
    {
        cd = 30;
    }
    void Start()
    {
        liveTime = 3 + lv / 2.5f;
        Destroy(gameObject, liveTime);
    }
}
