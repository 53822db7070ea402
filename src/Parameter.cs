using UnityEngine;
using DragonBones;

/// <summary>
/// 参数类
/// </summary>
[System.Serializable]
public class Parameter
{
    /// <summary>
    /// 移动速度
    /// </summary>
    [Header("需要设置")]
    public float moveSpeed;

    /// <summary>
    /// 追踪速度
    /// </summary>
    public float chaseSpeed;

    /// <summary>
    /// 等待时间
    /// </summary>
    public float idleTime;

    /// <summary>
    /// 跳跃的力
    /// </summary>
    public int jumpForce = 150;
    /// <summary>
    /// 闪避率
    /// </summary>
    public float dodge = 50;

    /// <summary>
    /// 攻击检测点
    /// </summary>
    public Transform attackCheckPoint;
    
    /// <summary>
    /// 攻击检测区域
    /// </summary>
    public Vector2 attackSize;
    
    /// <summary>
    /// 检测layer
    /// </summary>
    public LayerMask killLayer;

    /// <summary>
    /// HurtState and DieState set these on enter and clear them on exit.
    /// </summary>
    [HideInInspector] public bool isHurt;
    [HideInInspector] public bool isDie;

    /// <summary>
    /// 层级
    /// </summary>
    [HideInInspector] public int layer;
    /// <summary>
    /// 眩晕的时间
    /// </summary>
    [HideInInspector]
    public float dizzyTime;

    //属性
    /// <summary>
    /// 当前血量
    /// </summary>
    [Header("属性")]
    public int health;
    /// <summary>
    /// 愤怒值
    /// </summary>
    public int power;

    /// <summary>
    /// 护甲
    /// </summary>
    public float goard;

    /// <summary>
    /// 最大血量
    /// </summary>
    public int health_max;

    //标签
    /// <summary>
    /// 击杀目标标签
    /// </summary>
    [Header("标签")]
    public Transform killTra;
    public float accurate = 100f;


    /// <summary>
    /// Each boss subclass assigns these animation names in OnAwake.
    /// </summary>
    [HideInInspector]
    public string IDLE = "";

    [HideInInspector] public string MOVE = "";

    [HideInInspector] public string ATTACK = "";

    [HideInInspector] public string HURT = "";

    [HideInInspector] public string DIE = "";

    /// <summary>
    /// AutoChangeBossState cycles this through 1, 2 and 3 to pick the next boss skill.
    /// </summary>
    [HideInInspector] public int bossIndex;
    /// <summary>
    /// Adds up idle seconds until it reaches idleTime, then goes back to zero when a skill fires.
    /// </summary>
    [HideInInspector] public float idleTimer;
    [HideInInspector]
    public EnemyManagerFather enemyManager;

    #region [不可删]
    /// <summary>
    /// FSM.Awake fills these from the object and its children, and every state reads them directly.
    /// </summary>
    [HideInInspector]
    public UnityArmatureComponent anim;
    [HideInInspector]
    public Rigidbody2D rb;
    [HideInInspector]
    public GameObject dizzyObj;
    #endregion



}
