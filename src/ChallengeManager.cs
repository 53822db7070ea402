/*
 * Builds a challenge room: it uses Defines.challengeLevel as the level, instantiates the room
 * prefab picked by Defines.RoomIndex, and attaches ChallengeEnemyManager before LastSet and
 * DrinkBuff.
 */
using UnityEngine;

public class ChallengeManager : ManagerFather
{
    protected override void Awake()
    {
        base.Awake();
        
        roomLevel = Defines.challengeLevel;
        roomScene = Instantiate(Resources.Load("Room/room" + Defines.RoomIndex.ToString()) as GameObject, transform);
        enemyManager = roomScene.transform.Find("EnemyManager").gameObject.AddComponent<ChallengeEnemyManager>();

        LastSet();
        DrinkBuff();
    }
}
