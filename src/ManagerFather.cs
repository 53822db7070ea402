using UnityEngine;

/// <summary>
/// 战斗场景管理基类, on the object "GameManager" of a fight scene.
/// </summary>
public class ManagerFather : MonoBehaviour
{
    public static ManagerFather instance;
    public PlayerFather player;
    public GameObject player_obj;
    /// <summary>
    /// 玩家出生点
    /// </summary>
    public Transform playerpoint;
    public int roomLevel;
    public int killNum;
    public int maxKill;
    public int enemyMaxNum;
    /// <summary>
    /// 存活敌人数量
    /// </summary>
    public int enemyNum;
    public GameObject roomScene;
    public EnemyManagerFather enemyManager;
    public RoomUI roomUI;
    // set by the hero
    [HideInInspector] public int one, two, three;

    protected virtual void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 飘字
    /// </summary>
    public void TipText(string text, Color color, Transform tra)
    {
    }

    protected void LastSet()
    {
    }

    /// <summary>
    /// 酒馆饮料效果
    /// </summary>
    protected void DrinkBuff()
    {
    }

    /// <summary>
    /// x: buff kind, y: amount
    /// </summary>
    public void BuffAdd(Vector2 buff)
    {
    }
}
