/*
 * Player character: Start sets energy costs of 10, 15 and 20, writes three values to ManagerFather
 * and names the animation states. Attack and each skill share one guard, spend energy, and spawn a
 * projectile or set collider data with damage from AttackHurt multipliers. Skill two and skill
 * three spawn after a delay through coroutines. Skill three allows at most two active spawns,
 * tracked by mountionCount and freed 10 seconds after each spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerZhanbo : PlayerFather
{
    Transform skTwoPoint;
    int mountionCount;
    private void Start()
    {
        skillOneBlue = 10;
        skillTwoBlue = 15;
        skillThreeBlue = 20;

        ManagerFather.instance.one = 24;
        ManagerFather.instance.two = 25;
        ManagerFather.instance.three = 26;

        IDLE = "zhanbo_idle";
        MOVE = "zhanbo_move";
        ATTACK1 = "zhanbo_attack";
        ATTACK2 = "zhanbo_attack";
        SKILL1 = "zhanbo_skill1";
        SKILL2 = "zhanbo_skill2";
        SKILL3 = "zhanbo_skill3";
        DIE = "zhanbo_die";
        JUMP = "zhanbo_jump";
        JUMP2 = "zhanbo_jump2";
        // The skill-two spawn point depends on this child order: it is the seventh child.
        skTwoPoint = transform.GetChild(6);
    }

    public override void Attack()
    {
        // Dead, mid-attack or blocked states ignore the input, as in every skill below.
        if (isDie || isAttack || !CanAttack) return;
        base.Attack();
        StartCoroutine(AttackStopTimer(0.5f));
        GameObject attack = FactoryManager.Create(Pmaterial.PlayerBall[0], transform);
        attack.GetComponent<PlayerBall>().SetData(AttackHurt(1), accurate, 100, 100,
            roit, roitHurt, 1, 0, 0);
    }

    public override void SkillOne()
    {
        if (isDie || isAttack || !CanAttack) return;
        if (blue < skillOneBlue)
        {
            ManagerFather.instance.TipText("能量不足", new Color(255, 255, 255, 255), transform);
            return;
        }
        base.SkillOne();
        StartCoroutine(AttackTimer(skillOneColl.coll, 0.7f, 0.15f, 0.15f, 1));
        StartCoroutine(AttackStopTimer(1f));
        // blue was just checked to be at least the cost, so it cannot drop below zero here.
        blue -= skillOneBlue;
        skillOneColl.SetData(AttackHurt(1.8f), accurate, 150, 100, roit, roitHurt, 1, 3, 0);
        GameManager.Instance.PlayAudio(Pmaterial.skillAC[0], 1.5f);
    }

    public override void SkillTwo()
    {
        if (isDie || isAttack || !CanAttack) return;
        if (blue < skillTwoBlue)
        {
            ManagerFather.instance.TipText("能量不足", new Color(255, 255, 255, 255), transform);
            return;
        }
        base.SkillTwo();
        StartCoroutine(AttackStopTimer(0.75f));
        blue -= skillTwoBlue;
        // Energy is spent now, but the projectile appears 0.583 s later from SkTwo.
        StartCoroutine(SkTwo());
        GameManager.Instance.PlayAudio(Pmaterial.skillAC[1]);
    }

    IEnumerator SkTwo()
    {
        yield return new WaitForSeconds(0.583f);
        GameObject tornado = FactoryManager.Create(Pmaterial.PlayerBall[1], skTwoPoint);
        tornado.GetComponent<PlayerBall>().SetData(AttackHurt(0.85f), accurate, 100, 100, roit, roitHurt, 8, 0, 0);
    }

    public override void SkillThree()
    {
        if (isDie || isAttack || !CanAttack) return;
        if (blue < skillThreeBlue)
        {
            ManagerFather.instance.TipText("能量不足", new Color(255, 255, 255, 255), transform);
            return;
        }
        // The counter rises at cast time, before the delayed spawn, so a third cast in the gap is
        // also refused.
        if (mountionCount >= 2)
        {
            ManagerFather.instance.TipText("创界山过多", new Color(255, 255, 255, 255), transform);
            return;
        }
        base.SkillThree();
        StartCoroutine(AttackStopTimer(0.67f));
        blue -= skillThreeBlue;
        skillThreeBG.GetComponent<UnityEngine.UI.Image>().sprite = Pmaterial.SkillThreeBG;
        skillThreeBG.GetComponent<Animation>().Play();
        StartCoroutine(SkThree());
        mountionCount++;
        GameManager.Instance.PlayAudio(Pmaterial.skillAC[2], 3.72f);
    }

    IEnumerator SkThree()
    {
        yield return new WaitForSeconds(0.4f);
        GameObject skill = Instantiate(Pmaterial.PlayerBall[2], transform);
        skill.GetComponent<ZhanboSkThree>().SetData(AttackHurt(1), accurate, 100, 100, roit, roitHurt, 2, 0, 0);
        // The x force follows facing through localScale.x, e.g. facing -1 gives (-300, 150).
        skill.GetComponent<Rigidbody2D>().AddForce(new Vector2(300 * transform.localScale.x, 150));
        // The slot frees 10 s after the spawn, which is 10.4 s after the cast.
        Invoke("MountionCount", 10);
    }

    void MountionCount()
    {
        mountionCount--;
    }
}
