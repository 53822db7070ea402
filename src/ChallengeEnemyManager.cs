/*
 * Runs enemy spawning for challenge rooms. It finds spawn points on Awake, then on Start sets
 * GenerateCD to 30 and loads boss data. Every frame it calls GenerateEnemy, and once Boss is null
 * it broadcasts a Victory event with rewards scaled by roomLevel.
 */
using UnityEngine;

public class ChallengeEnemyManager : EnemyManagerFather {
    protected override void Awake() {
        base.Awake();
        FindPoint();
    }
    protected override void Start() {
        base.Start();
        GenerateCD = 30;
        LoadBossData(Defines.challengeNPC);
    }
    private void Update() {
        GenerateEnemy();
        if (Boss == null) {
            // For example, at roomLevel 50 the rewards are {30, 15, 150/200/250, 100}, because the
            // integer Random.Range(3, 6) yields 3 to 5.
            int[] rewards = { (int)(ManagerFather.instance.roomLevel * 0.6f), (int)(ManagerFather.instance.roomLevel * 0.3f), Random.Range(3, 6) * ManagerFather.instance.roomLevel, 100 };
            // The percent chance uses integer division, so roomLevel 50 gives 5 + 5 = 10 percent,
            // which replaces the last reward in the two named scenes.
            if (Random.Range(0, 100) < 5 + ManagerFather.instance.roomLevel / 10) {
                switch (Defines.SceneIndex) {
                    case SceneIndex.挑战丽萨:
                        rewards[3] = Random.Range(0, 2) == 0 ? 4 : 20;
                        break;
                    case SceneIndex.挑战七爷:
                        rewards[3] = Random.Range(0, 2) == 0 ? 5 : 19;
                        break;
                }

            }
            EventCenter.Broadcast(EventType.Victory, true, rewards);
            // Pointing Boss at this object makes it non-null, so the Victory broadcast fires only
            // once.
            Boss = gameObject;
        }
    }
}
