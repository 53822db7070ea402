/*
 * Runs a lobster boss on the shared BossFather state machine. OnAwake sets the animation names and
 * registers idle, hurt, a chase state and two BossSkill states built from this class's coroutines.
 * AttackTimer times the melee hitbox window. The two skill coroutines spawn bossBall prefabs
 * through FactoryManager and then hand control back to idle. Each skill keeps isAttack raised
 * while it runs and clears it just before switching to idle.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossLobster : BossFather
{
    /// <summary>
    /// Animation name that both skill coroutines pass to ChangeAnim.
    /// </summary>
    private readonly string SKILL = "lobster_skill";

    protected override void OnAwake()
    {
        base.OnAwake();
        parameter.IDLE = "lobster_idle";
        parameter.HURT = "lobster_hurt";
        parameter.DIE = "lobster_die";
        parameter.MOVE = "lobster_move";
        parameter.ATTACK = "lobster_attack";
        // 初始状态
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));
        // 追击状态
        states.Add(StateType.bossSkillone, new BossChaseState(this));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossIndexTwo));
        states.Add(StateType.bossSkillthree, new BossSkill(this, BossIndexThree));
    }

    public override IEnumerator AttackTimer()
    {

        GameManager.Instance.Play(6, 3, 1);

        // The hitbox opens 0.33 s after the sound and stays on for 0.16 s, so a hit can only land
        // in that window.
        yield return new WaitForSeconds(0.33f);
        attackColl.enabled = true;

        yield return new WaitForSeconds(0.16f);
        attackColl.enabled = false;
    }

    protected IEnumerator BossIndexTwo()
    {
        FlipTo(FindPlayer());
        isAttack = true;
        ChangeAnim(SKILL);

        GameManager.Instance.Play(6, 3, 1);

        yield return new WaitForSeconds(0.6f);
        // Spawned 0.6 s into the skill animation. Damage is 35 percent of power, truncated by the
        // int cast: power 100 gives 35, and power 10 gives 3.
        FactoryManager.Create(bossBall[0], transform).GetComponent<Poisonous>().SetData((int)(parameter.power* 0.35f), parameter.accurate, FindPlayer(), parameter.layer, 5, 100, 100);
        yield return new WaitForSeconds(0.5f);
        isAttack = false;
        ChangeState(StateType.idle);
    }

    protected IEnumerator BossIndexThree()
    {
        FlipTo(FindPlayer());
        isAttack = true;
        ChangeAnim(SKILL);

        GameManager.Instance.Play(6, 3, 1);

        // The player's position is captured once, so the strike lands where the player stood at
        // cast time even if they move.
        Vector3 pos = FindPlayer().position;
        GameObject tar = FactoryManager.Create("Particel/Target", transform.position);
        // The Target marker glides from the boss to that spot over 1 s and is destroyed at 1.25 s,
        // just before the second bossBall appears there.
        tar.transform.DOMove(pos, 1);
        yield return new WaitForSeconds(1.25f);
        Destroy(tar);

        // Parented to the boss, then moved onto the saved position.
        GameObject obj = FactoryManager.Create(bossBall[1], transform);
        obj.transform.position = pos;
        obj.GetComponent<Poisonous>().SetData((int)(parameter.power * 0.35f), parameter.accurate, FindPlayer(), parameter.layer, 0.5f, 100, 100);
        // There is no wait after the spawn, so isAttack clears at once.
        isAttack = false;
        ChangeState(StateType.idle);
    }
}
