/*
 * Base for a fight room's enemy spawner. Subclasses call GenerateEnemy or FixedEnemy every frame.
 * FixedEnemy counts g down by the frame time, spawns the enemy at one of three points, and
 * restarts the countdown from GenerateCD. Load scales the config's health and power by the room
 * level and leaves the stats in public fields just before Instantiate, where the new Enemy reads
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 敌人管理基类: spawns enemies and the boss of a fight room.
/// </summary>
public class EnemyManagerFather : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened spawner.
    /// </summary>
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
        AllEnemyKillTra = ManagerFather.instance.player_obj.transform;
    }

    protected void FindPoint()
    {
        point1 = transform.Find("point1");
        point2 = transform.Find("point2");
        point3 = transform.Find("point3");
    }

    /// <summary>
    /// 随机敌人
    /// </summary>
    protected void GenerateEnemy()
    {
        if (ManagerFather.instance.enemyNum < ManagerFather.instance.enemyMaxNum)
        {
            // Random.Range with ints excludes the upper bound, so ids run from 1000 to EnemyMaxID
            // inclusive.
            FixedEnemy(Random.Range(1000, Defines.EnemyMaxID + 1));
        }
    }

    /// <summary>
    /// 倒计时结束后在随机生成点生成敌人id
    /// </summary>
    protected void FixedEnemy(int id)
    {
        g -= Time.deltaTime;
        // g starts at 0, so the first call spawns at once; after that, one enemy comes every
        // GenerateCD seconds.
        if (g > 0) return;
        g = GenerateCD;
        // FindPoint, or the inspector, must have set all three points first. Random.Range(0, 3)
        // picks index 0, 1 or 2.
        Transform[] points = { point1, point2, point3 };
        EnemyList.Add(Load(id, points[Random.Range(0, 3)]).GetComponent<Enemy>());
    }

    protected void LoadBossData(int id)
    {
        Boss = Load(id, point2);
        loadBoss = false;
    }

    //属性: 生命与攻击乘以房间等级; 生成在管理器(房间)下, 随房间一起销毁
    GameObject Load(int id, Transform point)
    {
        var data = ConfigManager.Instance.GetEnemyById(id.ToString());
        int roomLevel = ManagerFather.instance.roomLevel;
        // layer counts every enemy and boss loaded by this spawner.
        layer++;
        // For example, health "20" in room level 3 gives 60. Guard, dodge and accuracy are not
        // scaled.
        enemyhealth = int.Parse(data["health"]) * roomLevel;
        enemypower = int.Parse(data["power"]) * roomLevel;
        enemygoard = float.Parse(data["goard"]);
        enemydodge = float.Parse(data["dodge"]);
        enemyacc = float.Parse(data["acc"]);
        // The enemy is parented to this manager, so it is destroyed together with the room.
        return Instantiate(Resources.Load<GameObject>("Enemy/" + id), point.position, Quaternion.identity, transform);
    }
}
