using UnityEngine;

/// <summary>
/// 玩家攻击与技能的碰撞体
/// </summary>
public class PlayerBall : MonoBehaviour
{
    public Collider2D coll;
    protected int hurt;
    protected float acc;
    protected int force;
    protected int high;
    protected float roit;
    protected float roitHurt;
    /// <summary>
    /// 可击中的目标数
    /// </summary>
    protected int hits;
    protected float dizzy;
    /// <summary>
    /// 2: 穿透
    /// </summary>
    protected int mode;

    protected virtual void Awake()
    {
        coll = GetComponent<Collider2D>();
    }

    public void SetData(int _hurt, float _acc, int _force, int _high, float _roit, float _roitHurt, int _hits, float _dizzy, int _mode)
    {
        hurt = _hurt;
        acc = _acc;
        force = _force;
        high = _high;
        roit = _roit;
        roitHurt = _roitHurt;
        hits = _hits;
        dizzy = _dizzy;
        mode = _mode;
    }
}
