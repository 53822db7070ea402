using UnityEngine;

/// <summary>
/// 创界山, lives 10 s
/// </summary>
public class ZhanboSkThree : PlayerBall
{
    private void Start()
    {
        Destroy(gameObject, 10);
    }
}
