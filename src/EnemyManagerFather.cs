using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 敌人管理基类: spawns enemies and the boss of a fight room.
/// </summary>
public class EnemyManagerFather : MonoBehaviour
{
    public static EnemyManagerFather instance;
    /// <summary>
    /// 玩家 (the hero every enemy falls back to)
    /// </summary>
    public Transform AllEnemyKillTra;
    public List<Enemy> EnemyList = new List<Enemy>();

    //下一个敌人的属性, read by Enemy.OnAwake inside Instantiate
    [HideInInspector] public int layer;
    [HideInInspector] public int enemyhealth;
    [HideInInspector] public int enemypower;
    [HideInInspector] public float enemygoard;
    [HideInInspector] public float enemydodge;
    [HideInInspector] public float enemyacc;

    public GameObject Boss;
    /// <summary>
    /// 生成倒计时
    /// </summary>
    protected float g;
    public float GenerateCD;
    protected bool loadBoss = true;
    protected bool isWin;
    //生成点
    public Transform point1, point2, point3;

    protected virtual void Awake()
    {
        instance = this;
    }

    protected virtual void Start()
    {
    }

    protected void FindPoint()
    {
    }

    protected void GenerateEnemy()
    {
    }

    protected void FixedEnemy(int id)
    {
    }

    protected void LoadBossData(int id)
    {
    }
}
