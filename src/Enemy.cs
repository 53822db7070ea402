/*
 * The base for enemies on top of FSM. It copies stats from enemyManager when one is set, records
 * max health, finds the attack collider, and turns hits into damage. CountHurt reduces damage by
 * guard, applies knockback and hit effects, then moves the FSM to die, dizzy or hurt. The Hit
 * methods in subclasses call it after their own checks.
 */
using DG.Tweening;
using UnityEngine;
public class Enemy : FSM
{
    [Header("组件")]
    protected Collider2D attackColl;

    [Header("私有数据")]
    protected float attackCD = 2;
    protected float a = 2;
    /// <summary>
    /// It starts at 1. EnemyFather.DieTimer spawns drops only while it is above zero and then
    /// lowers it, so drops are rolled once.
    /// </summary>
    protected int diaoluo = 1;
    override protected void OnAwake()
    {
        if (parameter.enemyManager != null)
        {
            parameter.layer = parameter.enemyManager.layer;
            parameter.anim.sortingOrder = parameter.layer;
            parameter.health = parameter.enemyManager.enemyhealth;
            parameter.power = parameter.enemyManager.enemypower;
            parameter.goard = parameter.enemyManager.enemygoard;
            parameter.dodge = parameter.enemyManager.enemydodge;
            parameter.accurate = parameter.enemyManager.enemyacc;
        }
        // This comes after the copy, so max health matches the manager's value when a manager is
        // set.
        parameter.health_max = parameter.health;
        // Every enemy needs a child named "attackColl" with a Collider2D, or this line throws.
        attackColl = transform.Find("attackColl").GetComponent<Collider2D>();
    }
    protected virtual void CountHurt(int num, Transform tra, int force, int high, int switch_on, float roitHurt, out int hitHurt, float dizzy = 0)
    {
        int hurt;
        // Guard is a percentage reduction capped at 80%. With num 50, guard 30 gives (int)(0.7·50)
        // = 35, and guard 95 gives (int)(0.2·50) = 10. The cast truncates.
        if (parameter.goard <= 80)
        {
            hurt = (int)((1f - parameter.goard * 0.01f) * num);
        }
        else
        {
            hurt = (int)(0.2f * num);
        }
        // switch_on picks the damage rule. 0 is a normal hit with a floor of 5. 1 is a critical
        // hit that multiplies by roitHurt, for example hurt 20 at 1.5 gives 30; the floor is
        // checked before the multiplier, so a floored hit stays a plain 5. 2 is piercing and uses
        // the raw num, skipping both guard and floor. Any other value deals 0, but knockback and
        // effects still run.
        switch (switch_on)
        {
            case 0:
                if (hurt > 5)
                {
                    parameter.health -= hurt;
                    ManagerFather.instance.TipText(hurt.ToString(), new Vector4(200, 0, 0, 255), transform);
                    hitHurt = hurt;
                }
                else
                {
                    parameter.health -= 5;
                    ManagerFather.instance.TipText(5.ToString(), new Vector4(200, 0, 0, 255), transform);
                    hitHurt = 5;
                }
                break;
            case 1:
                if (hurt > 5)
                {
                    int hp = (int)(hurt * roitHurt);
                    parameter.health -= hp;
                    ManagerFather.instance.TipText("暴击" + hp.ToString(), new Vector4(200, 0, 0, 255), transform);
                    hitHurt = hp;
                }
                else
                {
                    parameter.health -= 5;
                    ManagerFather.instance.TipText(5.ToString(), new Vector4(200, 0, 0, 255), transform);
                    hitHurt = 5;
                }
                break;
            case 2:
                parameter.health -= num;
                hitHurt = num;
                ManagerFather.instance.TipText("穿透" + num.ToString(), new Vector4(200, 0, 0, 255), transform);
                break;
            default:
                hitHurt = 0;
                break;
        }
        // Knockback pushes away from the source: a source to the right gives -force on x. The
        // vertical push `high` does not depend on direction.
        if (tra.position.x - transform.position.x > 0)
        {
            parameter.rb.AddForce(new Vector3(-force, high, 0));
        }
        else
        {
            parameter.rb.AddForce(new Vector3(force, high, 0));
        }
        GameManager.Instance.Play(0, 2, 1f, false);
        // Pooled effect 2 is the hit particle and effect 3 the death particle. Each has its
        // lifetime set right after it is taken from the pool.
        var p = PlayPool.instance.GetFormPool(2);
        p.transform.position = transform.position;
        p.GetComponent<Particle>().liveTime = 0.5f;
        if (parameter.health <= 0)
        {
            ChangeState(StateType.die);
            var die = PlayPool.instance.GetFormPool(3);
            die.transform.position = transform.position;
            die.GetComponent<Particle>().liveTime = 1f;
        }
        else
        {
            // Dizzy time adds up across hits, and the enemy enters the dizzy state while the total
            // is positive. A dead enemy skips this and goes straight to die.
            parameter.dizzyTime += dizzy;
            if (parameter.dizzyTime > 0)
            {
                ChangeState(StateType.dizzy);
            }
            else
            {
                ChangeState(StateType.hurt);
            }
        }
    }
}
