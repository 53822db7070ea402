using UnityEngine;

/// <summary>
/// 角色基类（FSM 与 PlayerFather）
/// </summary>
public class Role : MonoBehaviour
{
    /// <summary>
    /// 正在攻击
    /// </summary>
    public bool isAttack;

    /// <summary>
    /// 无敌
    /// </summary>
    public bool isInvincible;

    /// <summary>
    /// 能否攻击、移动（麻痹时为 false）
    /// </summary>
    public bool CanAttack = true;
    public bool CanMove = true;
}
