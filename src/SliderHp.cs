using UnityEngine;

/// <summary>
/// 敌人头顶血条
/// </summary>
public class SliderHp : MonoBehaviour
{
    /// <summary>
    /// 显示时间
    /// </summary>
    [HideInInspector] public float timer;
}
