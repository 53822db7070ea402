/*
 * Base state machine for enemies and bosses. Awake fills the shared Parameter with the armature,
 * the enemy manager and the rigidbody, registers the attack, die and dizzy states and creates the
 * hidden dizzy effect, then lets subclasses register more states in OnAwake. Start enters idle,
 * and Update forwards every frame to the current state's OnUpdate. States move on by calling
 * ChangeState, which exits the old state before entering the new one. The trigger callbacks set or
 * clear parameter.killTra, which the states read as their target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DragonBones;

/// <summary>
/// 有限状态机
/// </summary>
public class FSM : Role
{
    /// <summary>
    /// 参数
    /// </summary>
    public Parameter parameter;

    /// <summary>
    /// 状态容器
    /// </summary>
    protected Dictionary<StateType, IState> states = new Dictionary<StateType, IState>();

    /// <summary>
    /// 当前状态
    /// </summary>
    public IState currentState;

    /// <summary>
    /// 初始化状态
    /// </summary>
    protected void Awake()
    {
        // GameObject.Find returns null when no object named EnemyManager exists, and then the
        // GetComponent call throws.
        parameter.anim = GetComponentInChildren<UnityArmatureComponent>();
        parameter.enemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManagerFather>();
        parameter.rb = GetComponent<Rigidbody2D>();
        // Dictionary.Add throws on a duplicate key, so subclasses must not add attack, die or
        // dizzy again.
        states.Add(StateType.attack, new AttackState(this));//攻击
        states.Add(StateType.die, new DieState(this));//死亡
        states.Add(StateType.dizzy, new DizzyState(this));//眩晕
        // The effect is parented to this transform so it moves and flips with the enemy; it stays
        // hidden until DizzyState shows it.
        parameter.dizzyObj = Instantiate(Resources.Load("Particel/Dizzy") as GameObject, transform);
        parameter.dizzyObj.SetActive(false);
        // OnAwake runs last, after anim and rb are set, so subclass code here can use them.
        OnAwake();
    }

    private void Start()
    {
        // Idle is not registered by this class; a subclass must add it in OnAwake, or indexing it
        // here and in the fallback fails.
        ChangeState(StateType.idle);
    }

    protected virtual void OnAwake()
    {
       
    }

    private void Update()
    {
        // currentState is first set in Start, which Unity runs before the first Update.
        currentState.OnUpdate();
    }

    /// <summary>
    /// 状态转化方法
    /// </summary>
    /// <param name="type"></param>
    public void ChangeState(StateType type)
    {
        // Null only before the first transition.
        if (currentState!=null)
        {
            currentState.OnExit();
        }

        if (states.ContainsKey(type))
        {
            currentState = states[type];
        }
        else
        {
            // A type with no registered state, such as chase on an enemy without one, falls back
            // to idle.
            currentState = states[StateType.idle];
        }
        currentState.OnEnter();
    }

    /// <summary>
    /// 动画切换方法
    /// </summary>
    /// <param name="animIndex">动作编号</param>
    /// <param name="count">循环播放次数</param>
    public void ChangeAnim(string animIndex,int count=-1)
    {
        // Asking for the clip already playing is skipped, so states can call this every frame
        // without restarting it; a null name is ignored.
        if (animIndex == parameter.anim.animation.lastAnimationName||animIndex==null)
        {
            return;
        }

        parameter.anim.animation.Play(animIndex, count);
    }

    /// <summary>
    /// 转向
    /// </summary>
    /// <param name="target"></param>
    public void FlipTo(Transform target)
    {
        if (target!=null)
        {
            //记录物体自身坐标
            Vector3 scale = transform.localScale;
            // Facing is the sign of localScale.x, negative for left; a target at the same x makes
            // it face right.
            if (transform.position.x>target.position.x)
            {
                //朝左
                scale.x = -Mathf.Abs(scale.x);
            }
            else
            {
                //朝右
                scale.x =Mathf.Abs(scale.x);
            }
            transform.localScale = scale;
        }
    }


    /// <summary>
    /// 转向方法
    /// </summary>
    /// <param name="fangxiang">方向</param>
    public void ChangeDir(int fangxiang=0)
    {
        Vector3 scale = transform.localScale;
        // Example: -3 faces left, 5 faces right, and 0 turns to the opposite of the current
        // facing.
        if (fangxiang < 0)
        {
            scale.x = -Mathf.Abs(scale.x);
        }
        else if (fangxiang > 0)
        {
            scale.x = Mathf.Abs(scale.x);
        }
        else
        {
            scale.x *= -1;
        }
        
        transform.localScale = scale;
    }


    /// <summary>
    /// 死亡处理方法
    /// </summary>
    public virtual void DieTimer()
    {
        
    }

    /// <summary>
    /// 目标进入时
    /// </summary>
    /// <param name="collision"></param>

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders tagged Player set or clear the target.
        if (collision.CompareTag("Player"))
        {
            parameter.killTra = collision.transform;
        }
    }

    /// <summary>
    /// 目标离开时
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            parameter.killTra = null;
        }
    }
    
    /// <summary>
    /// 绘制攻击检测区域
    /// </summary>
    private void OnDrawGizmos()
    {
        // Draws the same box AttackCheck tests, at zero rotation.
        Gizmos.DrawWireCube(parameter.attackCheckPoint.position,parameter.attackSize);
    }

    /// <summary>
    /// 攻击间隔  虚函数
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator AttackTimer()
    {
        // The default only waits one second; the bosses override it to switch their attack
        // collider on and off.
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// 实时攻击检测
    /// </summary>
    /// <returns></returns>
    public bool AttackCheck()
    {
        // OverlapBox returns a collider or null, which Unity converts to bool; a hit changes to
        // attack inside this call, so callers return at once on true.
        if (Physics2D.OverlapBox(parameter.attackCheckPoint.position, parameter.attackSize, 0, parameter.killLayer))
        {
            ChangeState(StateType.attack);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 返回与目标的相对位置
    /// </summary>
    /// <param name="tra"></param>
    /// <returns></returns>
    public Vector3 Abs(Transform tra)
    {
        // A null target gives zero, so JumpChaseState with no target takes its leftward branch.
        Vector3 abs = Vector3.zero;
        if (tra == null)
        {
            return abs;
        }
        // Vector from this enemy to the target: target (5,3) and self (2,1) give (3,2).
        abs = tra.position - transform.position;
        return abs;
    }

    /// <summary>
    /// 追逐或巡逻
    /// </summary>
    public void PatrolOrChase()
    {
        if (parameter.killTra !=null)
        {
            ChangeState(StateType.chase);
        }
        else
        {
            ChangeState(StateType.patrol);
        }
    }

    /// <summary>
    /// boss自动转阶段
    /// </summary>
    public void AutoChangeBossState()
    {
        // idleTimer grows by frame time until it reaches idleTime, then the boss moves to the next
        // skill in the cycle 1, 2, 3, 1.
        if (parameter.idleTimer >= parameter.idleTime)
        {
            parameter.bossIndex++;
            // Example: bossIndex 3 becomes 4, wraps to 1 and enters bossSkillone; starting from 0,
            // the first skill is also one.
            if (parameter.bossIndex > 3)
            {
                parameter.bossIndex = 1;
            }
            switch (parameter.bossIndex)
            {
                case 1:
                    ChangeState(StateType.bossSkillone);
                    break;
                case 2:
                    ChangeState(StateType.bossSkilltwo);
                    break;
                case 3:
                    ChangeState(StateType.bossSkillthree);
                    break;
            }
            parameter.idleTimer = 0;
        }
        else
        {
            parameter.idleTimer += Time.deltaTime;
        }
    }

    /// <summary>
    /// 空时寻找玩家
    /// </summary>
    public Transform FindPlayer()
    {
        if (parameter.killTra==null)
        {
            // With no local target, it falls back to the shared target held by the
            // EnemyManagerFather singleton.
            return EnemyManagerFather.instance.AllEnemyKillTra;
        }
        return parameter.killTra;
    }
}
