/*
 * Runs a pepper king boss with idle, hurt and three BossSkill coroutines. Skill one is a random
 * sideways hop. Skill two spawns a Pepper projectile aimed at the player. Skill three releases two
 * bursts of Redenvelopes projectiles. Every coroutine ends by switching to idle, and the two
 * attacking ones keep isAttack raised for their duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossPepperKing : BossFather
{
    protected override void OnAwake()
    {
        base.OnAwake();
        // 此处是读取自己相应的动画
        parameter.IDLE = "PapperKing_idle";
        parameter.HURT = "PapperKing_hurt";
        parameter.DIE = "PapperKing_die";
        // MOVE points at an attack animation, which BossSkillTwo plays.
        parameter.MOVE = "PapperKing_attack1";
        parameter.ATTACK = "PapperKing_attack2";
        // 初始状态
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));

        states.Add(StateType.bossSkillone, new BossSkill(this, BossSkillOne));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossSkillTwo));
        states.Add(StateType.bossSkillthree, new BossSkill(this, BossIndexThree));
    }

    public IEnumerator BossSkillOne()
    {
        // The int overload of Random.Range excludes its upper bound, so the roll is 0 or 1,
        // mapping to -1 or 1 with even odds.
        int tempDir = Random.Range(0, 2) == 0 ? -1 : 1;
        ChangeAnim(parameter.IDLE);
        // The impulse is 120 sideways and 1.5 times jumpForce upward. The 4 s wait covers the hop
        // and the landing before idle.
        parameter.rb.AddForce(new Vector3(120 * tempDir, parameter.jumpForce * 1.5f, 0));
        ChangeDir(tempDir);
        yield return new WaitForSeconds(4);
        ChangeState(StateType.idle);
    }

    //追击的时候发射辣椒炸弹
    public IEnumerator BossSkillTwo()
    {
        isAttack = true;
        ChangeAnim(parameter.MOVE);

        GameManager.Instance.Play(0, 3, 1);

        // The projectile is spawned with Instantiate, parented to the boss.
        Instantiate(bossBall[0], transform).GetComponent<Pepper>()
            .SetData(parameter.power, parameter.accurate, FindPlayer(), parameter.layer, 3, 100, 100);

        yield return new WaitForSeconds(1);
        isAttack = false;
        ChangeState(StateType.idle);
    }

    protected IEnumerator BossIndexThree()
    {
        isAttack = true;
        ChangeAnim(parameter.ATTACK);

        GameManager.Instance.Play(0, 3, 1);

        yield return new WaitForSeconds(0.5f);
        GenerateRed();
        yield return new WaitForSeconds(0.5f);
        GenerateRed();
        yield return new WaitForSeconds(0.5f);
        isAttack = false;
        ChangeState(StateType.idle);
    }

    private void GenerateRed()
    {
        // The bound uses <=, so each burst spawns eleven projectiles, 22 across the two calls in
        // BossIndexThree.
        for (int i = 0; i <= 10; i++)
        {
            Instantiate(bossBall[1], transform).GetComponent<Redenvelopes>()
            .SetData(parameter.power, parameter.accurate, parameter.killTra, parameter.layer, 6, 100, 100);
        }
    }
}
