/*
 * A state that wanders in a random horizontal direction while no target is known, and chases the
 * target at chaseSpeed once one is. Every frame, and on entry, the FSM's AttackCheck runs first.
 * Any frame where it returns true skips movement.
 */
using DG.Tweening;
using DragonBones;
using UnityEngine;
public class BossChaseState : IState
{
    private FSM manager;
    private Parameter parameter;
    Vector3 dir = new Vector3(1, 0, 0);
    private DragonBones.AnimationState animInfo;
    private float timer;
    public BossChaseState(FSM manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }
    public void OnEnter()
    {
        if (manager.AttackCheck()) return;
        // Random.Range with ints excludes the maximum, so it returns 0 or 1. That gives -1 or 1
        // with equal odds.
        dir.x = Random.Range(0, 2) == 0 ? -1 : 1;
        manager.ChangeAnim(parameter.MOVE, -1);

    }
    public void OnUpdate()
    {
        if (manager.AttackCheck()) return;
        // timer only runs while there is no target; exit and a seen target reset it, so each wander
        // lasts 2 s from the moment it begins.
        if (parameter.killTra == null)
        {
            timer += Time.deltaTime;
            manager.ChangeDir((int)dir.x);
            manager.transform.position += Time.deltaTime * parameter.moveSpeed * dir;
            if (timer >= 2)
            {
                manager.ChangeState(StateType.idle);
            }
        }
        else
        {
            timer = 0;
            manager.FlipTo(parameter.killTra);
            // The chase moves only along x and ignores the target's height. When both x values are
            // equal it moves left.
            if (parameter.killTra.position.x > manager.transform.position.x)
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
        timer = 0;
    }
}
