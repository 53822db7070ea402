using UnityEngine;

/// <summary>
/// 镜头抖动
/// </summary>
public class CameraShakeEffect : MonoBehaviour
{
    public void Trigger(float duration, Vector3 strength)
    {
    }
}
