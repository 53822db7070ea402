using System.Collections;
using UnityEngine;

/// <summary>
/// 玩家基类
/// </summary>
public class PlayerFather : Role
{
    //技能消耗能量
    [HideInInspector] public int skillOneBlue, skillTwoBlue, skillThreeBlue;
    //动画名
    protected string IDLE, MOVE, ATTACK1, ATTACK2, SKILL1, SKILL2, SKILL3, DIE, JUMP, JUMP2;

    /// <summary>
    /// 能量
    /// </summary>
    public int blue;
    public int health_max;
    public int exp;
    public int level = 1;
    /// <summary>
    /// 输入方向 -1/0/1
    /// </summary>
    [HideInInspector] public float h;
    /// <summary>
    /// 每个FixedUpdate交给刚体的速度
    /// </summary>
    [HideInInspector] public Vector2 moveVec;
    //连击
    [HideInInspector] public int comboNum;
    public int beginCombo;
    /// <summary>
    /// 命中
    /// </summary>
    public float accurate = 100;
    /// <summary>
    /// 暴击率
    /// </summary>
    public float roit;
    /// <summary>
    /// 暴击伤害
    /// </summary>
    public float roitHurt = 1.5f;
    [HideInInspector] public bool isDie;

    public PlayerMaterial Pmaterial;
    public PlayerBall skillOneColl;
    public GameObject skillThreeBG;

    public void Jump()
    {
    }

    /// <summary>
    /// 下落穿过平台
    /// </summary>
    public void Fall()
    {
    }

    public virtual void Attack()
    {
    }

    public virtual void SkillOne()
    {
    }

    public virtual void SkillTwo()
    {
    }

    public virtual void SkillThree()
    {
    }

    /// <summary>
    /// isAttack for t seconds
    /// </summary>
    protected IEnumerator AttackStopTimer(float t)
    {
        yield break;
    }

    /// <summary>
    /// Opens the hitbox coll times times: after delay, on for on seconds, off for off seconds.
    /// </summary>
    protected IEnumerator AttackTimer(Collider2D coll, float delay, float on, float off, int times)
    {
        yield break;
    }

    protected int AttackHurt(float rate)
    {
        return 0;
    }

    /// <summary>
    /// 受伤
    /// </summary>
    public void Hit(int num, float acc, Transform tra, int force, int high,
        bool ignoreGoard = false, bool canDodge = true, bool knockback = true, bool resetCombo = true)
    {
    }
}
