/*
 * Hurt state: it flags isHurt, plays the hurt clip, stops the owner's coroutines and returns to
 * idle at 95% of the clip.
 */
using UnityEngine;
using DragonBones;

/// <summary>
/// 受伤状态类
/// </summary>
public class HurtState : IState
{
    private FSM manager;
    private Parameter parameter;
    private AnimationState animInfo;
    public HurtState (FSM manager)
    {
        this.manager = manager;
        parameter = manager.parameter;
    }
    public void OnEnter()
    {
        parameter.isHurt = true;
        manager.ChangeAnim(parameter.HURT);
        // This cancels AttackTimer or a running skill coroutine, so their later steps, such as
        // enabling the attack collider, do not run.
        manager.StopAllCoroutines();
        manager.isAttack = false;//强行断开攻击间隔
        // Read after ChangeAnim so it belongs to the clip now playing.
        animInfo = parameter.anim.animation.GetState(parameter.HURT);
    }

    public void OnUpdate()
    {
        if (animInfo.currentTime/animInfo.totalTime>=0.95f)
        {
            manager.ChangeState(StateType.idle);
        }
    }

    public void OnExit()
    {
        parameter.isHurt = false;
    }
}
