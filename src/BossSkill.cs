/*
 * A state built from delegates: optional enter, update and exit actions, plus an optional
 * coroutine that is started on the manager on entry and stopped on exit. This lets a boss define
 * skill states without writing new state classes.
 */
using DG.Tweening;
using DragonBones;
using UnityEngine;
public class BossSkill : IState
{
    FSM manager;
    Parameter parameter;
    IEnumeratorDel IEnumeratorDel;
    System.Action UpdateDel;
    System.Action EnterDel;
    System.Action ExitDel;
    public Coroutine con;
    public BossSkill(FSM manager, IEnumeratorDel _IEnumeratorDel, System.Action _EnterDel = null, System.Action _UpdateDel = null, System.Action _ExitDel = null)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
        IEnumeratorDel = _IEnumeratorDel;
        UpdateDel = _UpdateDel;
        ExitDel = _ExitDel;
        EnterDel = _EnterDel;
    }
    public void OnEnter()
    {
        EnterDel?.Invoke();
        if (IEnumeratorDel != null)
        {
            // The handle is kept so that OnExit can stop this coroutine alone. Because it runs on
            // the manager, BossHurtState's StopAllCoroutines also ends it.
            con = manager.StartCoroutine(IEnumeratorDel());
        }
    }

    public void OnExit()
    {
        ExitDel?.Invoke();
        if (IEnumeratorDel != null)
        {
            manager.StopCoroutine(con);
        }
    }

    public void OnUpdate()
    {
        UpdateDel?.Invoke();
    }
}
