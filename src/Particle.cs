using UnityEngine;

/// <summary>
/// 池中特效, hides itself (back to the pool) after liveTime
/// </summary>
public class Particle : MonoBehaviour
{
    public float liveTime;

    private void Update()
    {
        liveTime -= Time.deltaTime;
        if (liveTime <= 0)
            gameObject.SetActive(false);
    }
}
