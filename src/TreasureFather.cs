using UnityEngine;

/// <summary>
/// 宝物基类
/// </summary>
public class TreasureFather : MonoBehaviour
{
    /// <summary>
    /// 冷却时间
    /// </summary>
    public float cd;
    /// <summary>
    /// 等级
    /// </summary>
    [HideInInspector] public int lv;
    [HideInInspector] public PlayerFather player;
}
