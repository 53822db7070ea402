/*
 * Death state: it marks the enemy dead, plays the death clip and, at 95% of the clip, changes to
 * die again so that OnExit does the removal and DieTimer cleanup.
 */
using System.Collections.Generic;
using UnityEngine;
using DragonBones;
/// <summary>
/// 死亡状态类
/// </summary>
public class DieState : IState
{
    private FSM manager;
    private Parameter parameter;
    private AnimationState animInfo;
    public DieState(FSM manager)
    {
        this.manager = manager;
        parameter = manager.parameter;
    }

    public void OnEnter()
    {
        parameter.isDie = true;
        manager.ChangeAnim(parameter.DIE);
        animInfo = parameter.anim.animation.GetState(parameter.DIE);
    }

    public void OnUpdate()
    {
        if (animInfo.currentTime/animInfo.totalTime>=0.95f)
        {
            // Changing to die while already in die runs OnExit below and then OnEnter again;
            // ChangeAnim does not replay the clip because DIE is still the last animation name.
            manager.ChangeState(StateType.die);
        }
    }

    public void OnExit()
    {
        parameter.isDie = false;

        if (parameter.enemyManager!=null)
        {
            // The as-cast yields null when the owner is not an Enemy.
            parameter.enemyManager.EnemyList.Remove(manager as Enemy);
        }
        manager.DieTimer();
    }
}
