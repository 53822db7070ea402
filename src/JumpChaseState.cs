/*
 * Jumping chase: on entry it applies one force toward the target, stronger when the target is
 * high, then it keeps facing the target and checks for an attack each frame, giving up after four
 * seconds.
 */
using UnityEngine;

public class JumpChaseState : IState
{
    private FSM manager;
    private Parameter parameter;

    private float timer;
    public JumpChaseState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        manager.ChangeAnim(parameter.IDLE);
        //获取方向
        var d = manager.Abs(parameter.killTra);
        // Vertical factor: a target 3 units higher gives 3, anything up to 2 gives 1.5, so the
        // upward force is jumpForce times 3 or 1.5.
        float h = d.y > 2 ? d.y : 1.5f;//获取y轴距离
        if (d.x > 0)
        {
            //往右走
            parameter.rb.AddForce(new Vector3(150, parameter.jumpForce * h, 0));
        }
        else
        {
            //往左
            parameter.rb.AddForce(new Vector3(-150, parameter.jumpForce * h, 0));
        }

        manager.FlipTo(parameter.killTra);
    }

    public void OnUpdate()
    {
        manager.FlipTo(parameter.killTra);
        // On true the state has already changed to attack, so the timer is not advanced.
        if (manager.AttackCheck())
        {
            return;
        }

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
