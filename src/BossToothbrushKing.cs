/*
 * Runs a toothbrush king boss with idle, hurt and three BossSkill coroutines: a random hop, a
 * teleport between three points held by enemyManager, and a volley of five PaoPao projectiles.
 * pointIndex persists across casts and decides which point the next teleport uses. Each skill
 * returns to idle when done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossToothbrushKing : BossFather
{
    /// <summary>
    /// Starts at 1, so the first teleport increments it to 2 and lands on point2.
    /// </summary>
    private int pointIndex = 1;

    protected override void OnAwake()
    {
        base.OnAwake();
        // 此处是读取自己相应的动画
        parameter.IDLE = "ToothbrushKing_idle";
        parameter.HURT = "ToothbrushKing_hurt";
        parameter.DIE = "ToothbrushKing_die";
        parameter.MOVE = "ToothbrushKing_idle";
        parameter.ATTACK = "ToothbrushKing_attack2";
        // 初始状态
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));

        states.Add(StateType.bossSkillone, new BossSkill(this, BossSkillOne));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossIndexTwo));
        states.Add(StateType.bossSkillthree, new BossSkill(this, BossIndexThree));
    }

    public IEnumerator BossSkillOne()
    {
        int tempDir = Random.Range(0, 2) == 0 ? -1 : 1;
        ChangeAnim(parameter.IDLE);
        parameter.rb.AddForce(new Vector3(120 * tempDir, parameter.jumpForce * 1.5f, 0));
        ChangeDir(tempDir);
        // The hop gets 3 s to land before idle.
        yield return new WaitForSeconds(3);
        ChangeState(StateType.idle);
    }

    //闪现
    protected IEnumerator BossIndexTwo()
    {
        isAttack = true;
        ChangeAnim("ToothbrushKing_attack1");

        GameManager.Instance.Play(2, 3, 2.5f);

        // The teleport happens mid-animation at 0.625 s, followed by another 0.625 s before idle.
        yield return new WaitForSeconds(0.625f);

        // Trace of the cycle: 1 becomes 2, giving point2; 2 becomes 3, giving point3 with a reset
        // to 0; 0 becomes 1, giving point1. The order therefore repeats point2, point3, point1.
        pointIndex++;
        if (pointIndex == 1)
        {
            transform.position = parameter.enemyManager.point1.position;
        }
        else if (pointIndex == 2)
        {
            transform.position = parameter.enemyManager.point2.position;
        }
        else
        {
            transform.position = parameter.enemyManager.point3.position;
            pointIndex = 0;
        }

        yield return new WaitForSeconds(0.625f);
        isAttack = false;
        ChangeState(StateType.idle);
    }

    protected IEnumerator BossIndexThree()
    {
        isAttack = true;
        ChangeAnim(parameter.ATTACK);

        GameManager.Instance.Play(2, 3, 2.5f);

        yield return new WaitForSeconds(0.5f);

        // After 0.5 s, five projectiles fire 0.67 s apart, then 0.48 s passes: 0.5 + 3.35 + 0.48 =
        // 4.33 s in total.
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.67f);
            PaoPao();
        }
        yield return new WaitForSeconds(0.48f);
        isAttack = false;
        ChangeState(StateType.idle);
    }

    //生成泡泡
    private void PaoPao()
    {
        // Full power, aimed at FindPlayer().
        Instantiate(bossBall[0], transform).GetComponent<PaoPao>()
            .SetData(parameter.power, parameter.accurate, FindPlayer(), parameter.layer, 5, 100, 100);
    }
}
