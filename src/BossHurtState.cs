/*
 * The boss hurt state. It sets parameter.isHurt for as long as the state is active, plays the hurt
 * animation, cancels the manager's coroutines and attack flag, and runs an optional callback. It
 * goes back to idle when the animation is nearly done.
 */
using DragonBones;
using UnityEngine;
using System;
public class BossHurtState : IState
{
    private FSM manager;
    private Parameter parameter;
    private DragonBones.AnimationState animInfo;
    private Action action = null; 
    public BossHurtState(FSM manager, Action action=null)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
        this.action = action;
    }
    public void OnEnter()
    {
        parameter.isHurt = true;
        manager.ChangeAnim(parameter.HURT, -1);
        // This stops every coroutine the manager started, including a BossSkill coroutine, so an
        // interrupted skill never resumes.
        manager.StopAllCoroutines();
        manager.isAttack = false;
        animInfo = parameter.anim.animation.GetState(parameter.HURT);
        action?.Invoke();
    }

    public void OnExit()
    {
        parameter.isHurt = false;
    }

    public void OnUpdate()
    {
        manager.AutoChangeBossState();
        // AutoChangeBossState runs first and may switch state earlier. Otherwise the state exits
        // at 95% of the animation rather than waiting for the exact end.
        if (animInfo.currentTime / animInfo.totalTime >= 0.95f)
        {
            manager.ChangeState(StateType.idle);
        }
    }
}
