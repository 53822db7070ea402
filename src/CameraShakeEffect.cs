/*
 * Shakes its own object: Trigger sets the duration and per-axis strength. Each frame, LateUpdate
 * removes the last offset and adds a new random x/y offset scaled by strength.
 */
using UnityEngine;

/// <summary>
/// 镜头抖动
/// </summary>
public class CameraShakeEffect : MonoBehaviour
{
    float timer;
    Vector3 strength;
    Vector3 offset;

    public void Trigger(float duration, Vector3 strength)
    {
        timer = duration;
        this.strength = strength;
    }

    /// <summary>
    /// 每帧换一个随机偏移, 时间到后回到原位
    /// </summary>
    private void LateUpdate()
    {
        // The previous frame's offset is removed first, so the base position never drifts and
        // movement made in Update is kept.
        transform.position -= offset;
        offset = Vector3.zero;
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            Vector3 r = Random.insideUnitSphere;
            offset = new Vector3(r.x * strength.x, r.y * strength.y, 0);
        }
        transform.position += offset;
    }
}
