/*
 * Jumping patrol: on entry it jumps left or right at random with a fixed force and faces that way,
 * then after four seconds hands off to chase or patrol.
 */
using UnityEngine;

public class JumpPatrolState : IState {
    private FSM manager;
    private Parameter parameter;
    private float timer;
    public JumpPatrolState(FSM manager)
    {
        this.manager = manager;
        parameter = manager.parameter;
    }
    public void OnEnter()
    {
        // Integer range 0 to 1, so each side is picked half the time.
        int dir = Random.Range(0, 2) == 0 ? -1 : 1;
        manager.ChangeAnim(parameter.IDLE);
        //给个力度
        parameter.rb.AddForce(new Vector3(120 * dir, parameter.jumpForce * 1.5f, 0));
        manager.ChangeDir(dir);
    }

    public void OnUpdate()
    {
        if (timer > 4)
        {
            manager.PatrolOrChase();
            return;
        }
        timer += Time.deltaTime;
    }

    public void OnExit()
    {
        timer = 0;
    }
}
