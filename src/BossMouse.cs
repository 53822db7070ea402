/*
 * Runs a mouse boss whose skills are a flying charge and a summon. SetFly switches between flight
 * and the grounded state. In flight, gravity is off, the body gets a fixed velocity, and
 * AttackTimer flickers a trigger hitbox; the grounded state restores gravity and stops the body.
 * CheckWall is handed to the flight skill's BossSkill and lands the boss early when its attack box
 * overlaps killLayer. The hurt state is handed FlyStateStop, which resets gravity, velocity and
 * the trigger flag. isFly is shared between SetFly and CheckWall, and it keeps the wall test inert
 * outside a flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossMouse : BossFather
{
    private readonly string STOPFLY = "mouse_stopfly";
    private readonly string STARTFLY = "mouse_startfly";
    private bool isFly;
    public GameObject partic_attack;

    protected override void OnAwake()
    {
        base.OnAwake();
        parameter.IDLE = "mouse_idle";
        parameter.HURT = "mouse_hurt";
        parameter.DIE = "mouse_die";
        parameter.MOVE = "mouse_move";
        parameter.ATTACK = "mouse_calling";
        // 初始状态
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this, FlyStateStop));

        // Skill slots one and three both run BossIndexTwo, so two of the three slots summon.
        states.Add(StateType.bossSkillone, new BossSkill(this, BossIndexTwo));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossIndexOne, null, CheckWall));//2
        states.Add(StateType.bossSkillthree, new BossSkill(this, BossIndexTwo));//3
    }

    private void CheckWall()
    {
        // Outside a flight the overlap test is skipped.
        if (!isFly) return;
        if (Physics2D.OverlapBox(parameter.attackCheckPoint.position, parameter.attackSize, 0, parameter.killLayer))
        {
            SetFly(false);
            // Stops the running flight coroutine so that its later SetFly and ChangeState calls do
            // not run after this early landing.
            StopAllCoroutines();
            ChangeState(StateType.idle);
        }
    }

    protected IEnumerator BossIndexOne()
    {
        FlipTo(FindPlayer());
        SetFly(true);

        GameManager.Instance.Play(5, 3, 2);
        // The flight lasts 2.5 s, followed by 0.5 s of landing before idle.
        yield return new WaitForSeconds(2.5f);
        SetFly(false);
        yield return new WaitForSeconds(0.5f);
        ChangeState(StateType.idle);
    }

    private void SetFly(bool fly)
    {
        isFly = fly;
        if (fly)
        {
            parameter.rb.gravityScale = 0;
            // The velocity is set only here, at takeoff. It is moveSpeed along the normalized
            // result of Abs(FindPlayer()), and nothing later steers it.
            parameter.rb.velocity = Abs(FindPlayer()).normalized * parameter.moveSpeed;
            StartCoroutine(AttackTimer());
            ChangeAnim(STARTFLY, 1);
        }
        else
        {
            parameter.rb.gravityScale = 1;
            parameter.rb.velocity = Vector2.zero;
            ChangeAnim(STOPFLY);
        }
        // The hitbox is a trigger only while flying.
        attackColl.isTrigger = fly;
    }

    private void FlyStateStop()
    {
            parameter.rb.gravityScale = 1;
            parameter.rb.velocity = Vector2.zero;
            attackColl.isTrigger = false;
    }

    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(0.5f);
        // After 0.5 s, attackColl is toggled ten times at 0.15 s intervals, which covers 1.5 s.
        // Ten is an even count, so the collider ends in the state it started in.
        for (int i = 0; i < 10; i++)
        {
            attackColl.enabled = !attackColl.enabled;
            yield return new WaitForSeconds(0.15f);
        }
    }

    protected IEnumerator BossIndexTwo()
    {
        // The particle object stays shown for the whole summon and is hidden at the end.
        partic_attack.SetActive(true);
        FlipTo(FindPlayer());
        ChangeAnim(parameter.ATTACK, 1);
        isAttack = true;

        GameManager.Instance.Play(5, 3, 2);
        yield return new WaitForSeconds(0.5f);
        // Two summons 0.5 s apart, then 0.3 s before idle, for 1.3 s in total.
        Calling();

        yield return new WaitForSeconds(0.5f);
        Calling();
        yield return new WaitForSeconds(0.3f);
        isAttack = false;
        partic_attack.SetActive(false);
        ChangeState(StateType.idle);
    }

    private void Calling()
    {
        // These projectiles get full power and target parameter.killTra rather than FindPlayer().
        FactoryManager.Create(bossBall[0], transform).GetComponent<EnemyBallFather>().SetData(parameter.power, parameter.accurate, parameter.killTra, parameter.layer, 3, 100, 100);
    }
}
