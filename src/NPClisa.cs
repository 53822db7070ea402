/*
 * Boss with three skills: a chase, a three-shot ball volley and a random buff. OnAwake sets the
 * clip names and registers idle, hurt and the skill states, giving each BossSkill one of the
 * coroutines below. Each skill coroutine holds isAttack true during its action and ends by
 * changing back to idle. AttackTimer enables the melee collider for a short window inside the
 * attack clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPClisa : BossFather {


    public Transform point;
    public bool attackBool;

    readonly string ATTACK2 = "lisa_attack2";
    readonly string ATTACK3 = "lisa_attack3";
    protected override void OnAwake()
    {
        base.OnAwake();
        parameter.IDLE = "lisa_idle";
        parameter.HURT = "lisa_hurt";
        parameter.DIE = "lisa_die";
        parameter.MOVE = "lisa_move";
        parameter.ATTACK = "lisa_attack";

        // Idle must be registered here because FSM.Start and its fallback both need it.
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));
        states.Add(StateType.bossSkillone, new BossChaseState(this));
        states.Add(StateType.bossSkilltwo, new BossSkill(this,BossIndexTwo));
        states.Add(StateType.bossSkillthree, new BossSkill(this, BossIndexThree));
    }


    public override IEnumerator AttackTimer()
    {
        // The collider is live only from 0.46s to 0.66s after the attack starts.
        yield return new WaitForSeconds(0.46f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.2f);
        attackColl.enabled = false;
    }

    protected IEnumerator BossIndexTwo()
    {
        FlipTo(FindPlayer());
        ChangeAnim(ATTACK2, 1);
        isAttack = true;
        // Three balls 0.15s apart, then 0.22s of recovery, about 0.92s in total before idle.
        yield return new WaitForSeconds(0.4f);
        Ball();
        yield return new WaitForSeconds(0.15f);
        Ball();
        yield return new WaitForSeconds(0.15f);
        Ball();
        yield return new WaitForSeconds(0.22f);
        isAttack = false;
        ChangeState(StateType.idle);
    }

    void Ball()
    {
        // Each ball spawns as a child of point with half power, truncated: power 25 gives 12.
        var beerball = Instantiate(bossBall[0], point).GetComponent<BeerBall>();
        beerball.SetData(((int)(parameter.power * 0.5f)), parameter.accurate, FindPlayer(), parameter.layer, 3f, 100, 100);
        beerball.pointA = point;
        beerball.pointB = FindPlayer();
    }


    protected IEnumerator BossIndexThree()
    {
        ChangeAnim(ATTACK3, 1);
        isAttack = true;
        yield return new WaitForSeconds(0.5f);
        // Integer range 0 to 2 picks each of the three effects with equal chance.
        switch (Random.Range(0, 3))
        {
            case 0:
                ManagerFather.instance.TipText("攻击力增强20%", Color.yellow,transform);
                // Example: power 50 gains 10 and becomes 60; the gain stacks each time this case
                // is picked.
                parameter.power += ((int)(parameter.power * 0.2f));
                break;

            case 1:
                ManagerFather.instance.TipText("纸团速射", Color.yellow, transform);
                yield return new WaitForSeconds(0.5f);
                isAttack = false;
                // Runs the volley to its end; the volley changes to idle itself, and this
                // coroutine then waits and changes to idle again.
                yield return StartCoroutine(BossIndexTwo());
                break;

            case 2:
                ManagerFather.instance.TipText("恢复血量20%", Color.yellow, transform);
                // Heals 20% of the maximum, capped: 90 of 100 becomes 100, not 110.
                parameter.health += (int)(parameter.health_max * 0.2f);
                if (parameter.health >= parameter.health_max)
                {
                    parameter.health = parameter.health_max;
                }
                break;
        }

        yield return new WaitForSeconds(0.5f);
        isAttack = false;
        ChangeState(StateType.idle);
    }
}
