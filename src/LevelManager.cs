/*
 * Builds a fixed level: after the base Awake finds the player, it reads the config row whose id is
 * the scene index, spawns that room and attaches a LevelEnemyManager carrying the row's enemy and
 * boss indices.
 */
using UnityEngine;

/// <summary>
/// 关卡模式 (scene "Level")
/// </summary>
public class LevelManager : ManagerFather
{
    protected override void Awake()
    {
        base.Awake();

        // levelData 中 id 为关卡编号的一行
        var data = ConfigManager.Instance.GetLevelById(((int)Defines.SceneIndex).ToString());
        roomLevel = int.Parse(data["roomLevel"]);
        maxKill = int.Parse(data["maxKill"]);
        roomScene = Instantiate(Resources.Load("Room/room" + data["room"]) as GameObject, transform);
        LevelEnemyManager levelEnemy = roomScene.transform.Find("EnemyManager").gameObject.AddComponent<LevelEnemyManager>();
        levelEnemy.enemyOneIndex = int.Parse(data["enemyOne"]);
        levelEnemy.enemyTwoIndex = int.Parse(data["enemyTwo"]);
        levelEnemy.bossIndex = int.Parse(data["boss"]);
        enemyManager = levelEnemy;

        // LastSet looks up PlayerPoint inside roomScene, so the room must be spawned first.
        LastSet();
        DrinkBuff();
    }
}
