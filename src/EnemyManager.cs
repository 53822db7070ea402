/*
 * Per-frame battle flow: it generates enemies every frame. Once the kill count reaches maxKill
 * while loadBoss is set, it loads a boss with a random ID. When Boss becomes null it broadcasts
 * Victory with a four-entry reward array. Boss starts as this manager's own object, so the null
 * check cannot fire before a boss exists.
 */
using UnityEngine;

public class EnemyManager : EnemyManagerFather
{
    protected override void Awake()
    {
        base.Awake();
        FindPoint();
    }
    protected override void Start()
    {
        base.Start();
        Boss = gameObject;
        g = GenerateCD;
        loadBoss = true;
    }

    private void Update()
    {
        GenerateEnemy();

        if (ManagerFather.instance.killNum >= ManagerFather.instance.maxKill && loadBoss)
        {
            // The integer Range excludes its upper bound, hence +1 so BossMaxID itself can be
            // picked, from 2000 upward.
            int id = Random.Range(2000, Defines.BossMaxID + 1);
            LoadBossData(id);
        }
        if (Boss == null)
        {
            int[] rewards;
            if(Defines.SceneIndex == SceneIndex.地狱无尽)
            {
                // The third reward scales with room level, e.g. a roll of 12 at level 3 gives 36.
                rewards = new int[] { Random.Range(10, 30), Random.Range(5, 11), 
                Random.Range(10, 16) * ManagerFather.instance.roomLevel, 100 };
                // A 20% chance (10% in other scenes) replaces the last reward's 100 with a value
                // from 5 to 18.
                if(Random.Range(0, 100) < 20)
                {
                    rewards[3] = Random.Range(5, 19);
                }
            } 
            else 
            {
                rewards = new int[] { Random.Range(5, 16), Random.Range(2, 6), Random.Range(5, 11), 100 };
                if (Random.Range(0, 100) < 10)
                {
                    rewards[3] = Random.Range(5, 19);
                }
            }
            EventCenter.Broadcast(EventType.Victory, true, rewards);
            // Resetting to this object makes Victory broadcast once per boss death instead of
            // every frame.
            Boss = gameObject;
        }
    }
}
