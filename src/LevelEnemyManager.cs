/*
 * Level spawner: while no dialogue UI is open, each frame it loads the boss once enough kills are
 * reached, and it spawns one of two enemy types while below the enemy cap. When Boss is destroyed,
 * it broadcasts a single Victory event with three rewards, the first coming from SaveLevel.
 */
using UnityEngine;

public class LevelEnemyManager : EnemyManagerFather {
    /// <summary>
    /// 层级敌人112345 4-6
    /// </summary>
    public int enemyOneIndex;
    public int enemyTwoIndex;
    public int bossIndex;
    protected override void Awake()
    {
        base.Awake();
        FindPoint();
    }
    protected override void Start()
    {
        base.Start();
        g = GenerateCD;
        // Boss starts as this object, so the victory check cannot fire while the manager itself
        // exists.
        Boss = gameObject;
        GenerateCD = 3.5f;
    }

    protected bool win;
    private void Update()
    {
        if (ManagerFather.instance.roomUI.speakUI == null)
        {
            //剩余数量是否达到条件
            if (ManagerFather.instance.killNum >= ManagerFather.instance.maxKill && loadBoss)
            {
                LoadBossData(bossIndex);
            }//生成敌人
            if (ManagerFather.instance.enemyNum < ManagerFather.instance.enemyMaxNum)
            {
                // Integer range 0 to 1 gives each enemy type an even chance.
                if (Random.Range(0, 2)==0)
                {
                    FixedEnemy(enemyOneIndex);
                }
                else
                {
                    FixedEnemy(enemyTwoIndex);
                }

            }

        }
        
        // isWin keeps the victory broadcast to a single time.
        if (Boss == null&&!isWin)
        {
            print("ying");
            isWin = true;
            // The rewards are the SaveLevel result, then 2 to 5, then 5 to 8 times roomLevel; for
            // example, roomLevel 2 gives 10 to 16.
            int[] rewards = new int[] { SaveLevel(), Random.Range(2, 6), Random.Range(5, 9) * ManagerFather.instance.roomLevel };
            EventCenter.Broadcast<bool, int[]>(EventType.Victory, true, rewards);
        }
    }
    public int SaveLevel()
    {
        int levelIndex = (int)Defines.SceneIndex;
        // A value of 1 marks the stage as unlocked but not cleared. The first clear sets it to 2,
        // unlocks the next entry and returns 30. Replays return 5 to 10. ChooseLevel needs an
        // entry after levelIndex.
        if (SaveManager.savePlayer.ChooseLevel[levelIndex] == 1)
        {
            SaveManager.savePlayer.ChooseLevel[levelIndex] = 2;
            SaveManager.savePlayer.ChooseLevel[levelIndex + 1] = 1;
            SaveManager.Instance.ForeverSave("savePlayer");
            return 30;

        }
        else
        {
            return Random.Range(5, 11);
        }
    }
}
