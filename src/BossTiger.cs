/*
 * Runs a tiger boss. Skill slots one and three are chase states, and the middle slot runs
 * BossIndexTwo, which briefly enables the child collider paoxiaoColl. AttackTimer supplies the
 * melee hitbox window, on the same pattern as the other bosses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossTiger : BossFather
{
    private Collider2D paoxiaoColl;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Requires a child named paoxiaoColl. Without it, Find returns null and the GetComponent
        // call throws.
        paoxiaoColl = transform.Find("paoxiaoColl").GetComponent<Collider2D>();
        parameter.IDLE = "tiger_idle";
        parameter.HURT = "tiger_hurt";
        parameter.DIE = "tiger_die";
        parameter.MOVE = "tiger_move";
        parameter.ATTACK = "tiger_attack2";
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));

        states.Add(StateType.bossSkillone, new BossChaseState(this));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossIndexTwo));
        states.Add(StateType.bossSkillthree, new BossChaseState(this));
    }

    public override IEnumerator AttackTimer()
    {
        GameManager.Instance.Play(3, 3, 1);

        yield return new WaitForSeconds(0.5f);
        // The window opens 0.5 s after the sound and lasts 0.16 s.
        attackColl.enabled = true;

        yield return new WaitForSeconds(0.16f);
        attackColl.enabled = false;
    }

    protected IEnumerator BossIndexTwo()
    {
        isAttack = true;
        
        // Uses a literal animation name rather than parameter.ATTACK.
        ChangeAnim("tiger_attack");

        GameManager.Instance.Play(4, 3, 2);

        // paoxiaoColl is live from 0.5 s to 0.65 s, followed by 0.43 s of recovery, for a skill
        // length of 1.08 s.
        yield return new WaitForSeconds(0.5f);
        paoxiaoColl.enabled = true;
        yield return new WaitForSeconds(0.15f);
        paoxiaoColl.enabled = false;
        yield return new WaitForSeconds(0.43f);
        isAttack = false;
        ChangeState(StateType.idle);
    }
}
