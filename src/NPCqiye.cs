/*
 * Boss whose skills are a chase, registered for both skill one and skill three, and a delayed
 * burst of three projectiles. AttackTimer plays a sound and opens the melee collider for 0.16s
 * after a 0.5s windup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCqiye : BossFather
{
    public Transform point;
    public bool attackBool;

    readonly string ATTACK2 = "qiye_attack2";

    Vector3 dir = new Vector3(1, 0, 0);

    protected override void OnAwake()
	{
        base.OnAwake();
        parameter.IDLE = "qiye_idle";
        parameter.HURT = "qiye_hurt";
        parameter.DIE = "qiye_die";
        parameter.MOVE = "qiye_move";
        parameter.ATTACK = "qiye_attack1";

        states.Add(StateType.idle, new BossIdleState(this));
        states.Add(StateType.hurt, new BossHurtState(this));
        states.Add(StateType.bossSkillone, new BossChaseState(this));
        states.Add(StateType.bossSkilltwo, new BossSkill(this, BossIndexTwo));
        states.Add(StateType.bossSkillthree, new BossChaseState(this));
	}


    public override IEnumerator AttackTimer()
    {
        GameManager.Instance.PlayAudio(AttackAC[0], 1.3f, false);
        yield return new WaitForSeconds(0.5f);
        attackColl.enabled = true;
        yield return new WaitForSeconds(0.16f);
        attackColl.enabled = false;
    }


    protected IEnumerator BossIndexTwo()
    {
        ChangeAnim(ATTACK2, 1);
        isAttack = true;
        GameManager.Instance.PlayAudio(AttackAC[1], 1.3f, false);
        // The projectiles appear after a 1.58s windup.
        yield return new WaitForSeconds(1.58f);
        for (int i = 0; i < 3; i++)
        {
            // Each ball is created under point and then point moves one unit left, so the three
            // start at offsets 0, -1 and -2.
            var ball = Instantiate(bossBall[0], point)
                .GetComponent<EnemyBallFather>();
            point.localPosition -= Vector3.right;
            ball.SetData(parameter.power, parameter.accurate, parameter.killTra,
                parameter.layer + 1, 45, 100, 100);
        }
        // Moves point back three units to its starting position for the next cast.
        point.localPosition += Vector3.right * 3;
        ChangeState(StateType.idle);
        isAttack = false;
    }


}
