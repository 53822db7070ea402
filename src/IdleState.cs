/*
 * Idle state: it plays the idle clip and, after idleTime seconds, hands off to chase or patrol
 * depending on whether a target exists.
 */
using UnityEngine;

public class IdleState : IState
{
    private FSM manager;
    private Parameter parameter;
    private float timer;
    public IdleState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }
    public void OnEnter()
    {
        manager.ChangeAnim(parameter.IDLE);
    }

    public void OnUpdate()
    {
        timer += Time.deltaTime;
        if (timer>=parameter.idleTime)
        {
            manager.PatrolOrChase();
        }
    }

    public void OnExit()
    {
        // Reset on exit so each entry waits the full idleTime again.
        timer = 0;
    }
}
