/*
 * Endless-mode setup: starts at floor 1, or at the saved best floor in the 极限挑战 scene, then spawns
 * a random room from 1 through RoomMaxID and attaches a plain EnemyManager before placing the
 * player.
 */
using UnityEngine;

/// <summary>
/// 无尽模式 (scene "Room")
/// </summary>
public class RoomManager : ManagerFather
{
    protected override void Awake()
    {
        base.Awake();

        // 第1层开始，极限挑战从历史最高层开始
        roomLevel = 1;
        if (Defines.SceneIndex == SceneIndex.极限挑战 && SaveManager.savePlayer.highLevel > 1) roomLevel = SaveManager.savePlayer.highLevel;
        roomScene = Instantiate(Resources.Load("Room/room" + Random.Range(1, Defines.RoomMaxID + 1).ToString()) as GameObject, transform);
        enemyManager = roomScene.transform.Find("EnemyManager").gameObject.AddComponent<EnemyManager>();

        LastSet();
        DrinkBuff();
    }
}
