/*
 * Chase state: each frame it first tries to switch to attack; otherwise it walks horizontally
 * toward the target at chaseSpeed, and it falls back to idle once the target is lost.
 */
using UnityEngine;

public class ChaseState : IState
{
    private FSM manager;
    private Parameter parameter;
    public ChaseState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }
    public void OnEnter()
    {
        // When AttackCheck returns true it has already changed to attack, so the move clip must
        // not be set afterward.
        if (manager.AttackCheck())
        {
            return;
        }
        manager.ChangeAnim(parameter.MOVE);
    }
    public void OnUpdate()
    {
        if (manager.AttackCheck())
        {
            return;
        }

        if (parameter.killTra == null)
        {
            manager.ChangeState(StateType.idle);
        }
        else
        {
            manager.FlipTo(parameter.killTra);
            // Only x decides direction and height is ignored; a target at exactly the same x is
            // approached to the left.
            if (parameter.killTra.position.x>manager.transform.position.x)
            {
                manager.transform.position += Vector3.right * Time.deltaTime * parameter.chaseSpeed;
            }
            else
            {
                manager.transform.position += Vector3.left * Time.deltaTime * parameter.chaseSpeed;
            }
        }
    }
    public void OnExit()
    {

    }
}
