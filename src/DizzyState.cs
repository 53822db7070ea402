/*
 * Stun state: it shows the dizzy effect, plays the hurt clip and stops the owner's coroutines,
 * then counts dizzyTime down and returns to idle at zero.
 */
using UnityEngine;

public class DizzyState : IState
{
    private FSM manager;
    private Parameter parameter;
    public DizzyState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }
    /// <summary>
    /// 转入状态时调用
    /// </summary>
    public void OnEnter()
    {
        parameter.dizzyObj.SetActive(true);
        manager.ChangeAnim(parameter.HURT);
        // This cancels a running AttackTimer or skill coroutine, so isAttack is cleared by hand.
        manager.StopAllCoroutines();
        manager.isAttack = false;
    }
    /// <summary>
    /// 状态更新时调用
    /// </summary>
    public void OnUpdate()
    {
        // dizzyTime is used up in place; if it is already zero or less, the state ends on its
        // first update.
        parameter.dizzyTime -= Time.deltaTime;
        if (parameter.dizzyTime<=0)
        {
            manager.ChangeState(StateType.idle);
        }
    }
    /// <summary> /// 转出状态时调用 /// </summary>
    public void OnExit()
    {
        parameter.dizzyObj.SetActive(false);
    }


}
