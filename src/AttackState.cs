/*
 * Attack state: on entry it plays the attack clip, faces the target and starts the owner's
 * AttackTimer coroutine, then returns to idle near the clip's end.
 */
using UnityEngine;
using DragonBones;

public class AttackState : IState
{
    private FSM manager;
    private Parameter parameter;

    private AnimationState animInfo;
    public AttackState(FSM manager)
    {
        this.manager = manager;
        parameter = manager.parameter;
    }
    public void OnEnter()
    {
        manager.ChangeAnim(parameter.ATTACK);
        manager.FlipTo(parameter.killTra);
        animInfo = parameter.anim.animation.GetState(parameter.ATTACK);
        // The coroutine runs on the owner, so leaving this state does not stop it; only HurtState
        // or DizzyState stop it.
        manager.StartCoroutine(manager.AttackTimer());
    }

    public void OnUpdate()
    {
        // Played time over total time; at 0.95 the state ends just before the clip finishes.
        if (animInfo.currentTime/animInfo.totalTime>=0.95f)
        {
            manager.ChangeState(StateType.idle);
        }
    }

    public void OnExit()
    {
        
    }

}
