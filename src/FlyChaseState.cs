/*
 * Flying drift: on entry it plays idle and gives the rigidbody a random velocity, then after a
 * random wait it switches to attack once a target exists.
 */
using UnityEngine;

public class FlyChaseState : IState
{
    private FSM manager;
    private Parameter parameter;
    private float timer;
    private float partrolTimer;
    public FlyChaseState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        manager.ChangeAnim(parameter.IDLE);
        // Integer Random.Range excludes the maximum, so x is -2 to 2 and y is -2 to 1.
        parameter.rb.velocity = new Vector2(Random.Range(-2,3), Random.Range(-2, 2));
        // The wait is a whole 2 to 5 seconds.
        partrolTimer = Random.Range(2, 6);
    }

    public void OnUpdate()
    {
        // After the wait the timer stops growing and the state keeps checking until a target
        // appears.
        if (timer >= partrolTimer)
        {
            if (parameter.killTra!=null)
            {
                manager.ChangeState(StateType.attack);
            }

        }
        else
        {
            timer += Time.deltaTime;
        }
    }

    public void OnExit()
    {
        timer = 0;
    }
}
