/*
 * Patrol state: it walks in the facing direction for a random 2 to 5 seconds, then turns around
 * and picks chase or patrol again; it switches to chase as soon as a target appears.
 */
using UnityEngine;

public class PatrolState : IState
{
    private FSM manager;
    private Parameter parameter;
    private float timer;
    private float partrolTimer;
    public PatrolState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        manager.ChangeAnim(parameter.MOVE);
        partrolTimer = Random.Range(2, 6);
    }

    public void OnUpdate()
    {
        if (parameter.killTra!=null)
        {
            manager.ChangeState(StateType.chase);
        }
        if (timer>=partrolTimer)
        {
            manager.ChangeDir(0);
            // Re-entering patrol runs OnExit, which resets the timer, and then OnEnter, which
            // draws a new wait.
            manager.PatrolOrChase();
        }
        else
        {
            timer += Time.deltaTime;
            // Movement is scaled by localScale.x, so its sign sets the direction: scale -1 moves
            // left at moveSpeed.
            manager.transform.position += Vector3.right * Time.deltaTime * parameter.moveSpeed * manager.transform.localScale.x;
        }
    }

    public void OnExit()
    {
        timer = 0;
    }
}
