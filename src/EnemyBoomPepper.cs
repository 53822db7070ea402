/*
 * A jumping enemy. It swaps patrol and chase for the jump versions. Its attack spawns a Boom 1 s
 * in and then removes the enemy itself.
 */
using System.Collections;
using UnityEngine;

public class EnemyBoomPepper : EnemyFather
{
    override protected void OnAwake()
    {
        base.OnAwake();
        EnemyInit();
        a = 0.5f;
        parameter.IDLE = "BoomPapper_idle";
        parameter.MOVE = "BoomPapper_idle";
        parameter.ATTACK = "BoomPapper_attack";
        parameter.HURT = "BoomPapper_hurt";
        parameter.DIE = "BoomPapper_die";
        states[StateType.patrol] = new JumpPatrolState(this);
        states[StateType.chase] = new JumpChaseState(this);
    }
    public override IEnumerator AttackTimer()
    {
        yield return new WaitForSeconds(1);
        // The Boom prefab is loaded from Resources on each attack. It is detached so it outlives
        // this enemy.
        var go = Instantiate(Resources.Load("Particel/Boom") as GameObject, transform);
        go.transform.parent = null;
        go.GetComponent<Boom>().SetData(parameter.power, parameter.accurate);
        // The enemy destroys itself here directly instead of going through the die state.
        Destroy(gameObject);
    }
}
