/*
 * The boss idle state: it plays the idle animation on entry and hands the choice of the next state
 * to AutoChangeBossState every frame.
 */
using DG.Tweening;
using DragonBones;
using UnityEngine;
public class BossIdleState : IState
{
    private FSM manager;
    private Parameter parameter;
    public BossIdleState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }
    public void OnEnter()
    {
        manager.ChangeAnim(parameter.IDLE, -1);
    }
    public void OnUpdate()
    {
        manager.AutoChangeBossState();
    }
    public void OnExit() { }
}
