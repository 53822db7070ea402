/*
 * Hitbox for player attacks and skills: SetData loads the damage stats, and each contact with a
 * non-trigger Enemy or Boss collider forwards them to that target's Hit. A hit that reports damage
 * raises the player's combo count, and a projectile is destroyed once its hits run out.
 */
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
    /// <summary>
    /// 投射物: 命中 hits 个目标后销毁 (技能一的碰撞体不是)
    /// </summary>
    public bool isBall = true;
    /// <summary>
    /// 大于0时存在的秒数
    /// </summary>
    public float liveTime;

    protected virtual void Awake()
    {
        coll = GetComponent<Collider2D>();
    }

    private void Start()
    {
        if (liveTime > 0)
            Destroy(gameObject, liveTime);
    }

    /// <summary>
    /// 命中敌人或boss (敌人的触发范围不算): 暴击判定, 穿透, 连击
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // hits starts at 0, so nothing is hit until SetData gives a positive count.
        if (collision.isTrigger || hits <= 0) return;
        bool enemy = collision.CompareTag("Enemy");
        if (!enemy && !collision.CompareTag("Boss")) return;
        // Piercing mode always sends 2; otherwise 1 on a crit roll: with roit 25,
        // Random.Range(0,100) yields 0-99 and 0-24 crit, a 25% chance.
        int switch_on = mode == 2 ? 2 : Random.Range(0, 100) < roit ? 1 : 0;
        int hitHurt;
        if (enemy)
            collision.GetComponent<EnemyFather>().Hit(hurt, acc, transform, force, high, switch_on, roitHurt, out hitHurt, dizzy);
        else
            collision.GetComponent<BossFather>().Hit(hurt, acc, transform, force, high, switch_on, roitHurt, out hitHurt, dizzy);
        if (hitHurt > 0)
            ManagerFather.instance.player.comboNum++;
        if (isBall && --hits <= 0)
            Destroy(gameObject);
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
