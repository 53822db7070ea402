/*
 * A boss with idle, hurt and three skill states. Two of the skills run a random drift and the
 * third fires two shotgun volleys. OnAwake sets the animation names and registers the states. Each
 * skill coroutine switches back to idle itself when it finishes.
 */
using DragonBones;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossVirusKing : BossFather
{
    private Vector2 dir;
    override protected void OnAwake()
    {
        base.OnAwake();
        parameter.IDLE = "VirusKing_idle";
        parameter.HURT = "VirusKing_hurt";
        parameter.DIE = "VirusKing_die";
        parameter.ATTACK = "VirusKing_attack";
        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));
        // Skill one and skill two both run the same drift coroutine.
        states.Add(StateType.bossSkillone, new BossSkill(this, BossSkillTwo));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossSkillTwo));
        states.Add(StateType.bossSkillthree, new BossSkill(this, BossIndexThree));
    }
    protected IEnumerator BossSkillTwo()
    {
        // The integer ranges give an x velocity from -2 to 2 and a y velocity from -2 to 1. The
        // drift lasts 2 s before the boss returns to idle.
        parameter.rb.velocity = new Vector2(Random.Range(-2, 3), Random.Range(-2, 2));
        yield return new WaitForSeconds(2);
        ChangeState(StateType.idle);    
    }

    protected IEnumerator BossIndexThree()
    {
        ChangeAnim(parameter.ATTACK, 2);
        // isAttack stays true for about 1.6 s across both volleys, and BossFather.Hit blocks
        // damage for that whole time.
        isAttack = true;
        GameManager.Instance.Play(1, 3, 0.5f, false);
        for (int i = 0; i < 8; i++)
        {
            // Each ball is created under the boss, and EnemyBallFather.Awake then detaches it
            // while keeping a reference to the boss. Balls are therefore destroyed if the boss is,
            // and otherwise live 10 s.
            Instantiate(bossBall[0], transform).GetComponent<ShotgunEnemyBall>().SetData(parameter.power, parameter.accurate, parameter.killTra, parameter.layer, 10f);
        }
        yield return new WaitForSeconds(0.8f);
        for (int i = 0; i < 8; i++)
        {
            Instantiate(bossBall[0], transform).GetComponent<ShotgunEnemyBall>().SetData(parameter.power, parameter.accurate, parameter.killTra, parameter.layer, 10f);
        }
        yield return new WaitForSeconds(0.8f);
        isAttack = false;
        ChangeState(StateType.idle);
    }
}
