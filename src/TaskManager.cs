/*
 * Holds one task: TaskInformation stores the hero, boss, gold reward and text, and while the
 * listener is added, a Task event completes an accepted task whose hero and boss names match.
 */
using UnityEngine;

/// <summary>
/// 任务管理（StaticManager 物体上）
/// </summary>
public class TaskManager : MonoBehaviour
{
    public string information = "";
    public string t_player = "";
    public string t_boss = "";
    public int t_gold;
    /// <summary>
    /// 第一次刷新时没有监听可移除
    /// </summary>
    public bool isOnce = true;
    /// <summary>
    /// 0 未接受，1 已接受，2 已完成
    /// </summary>
    public int isSuccessTask;

    public void TaskInformation(string p, string b, int gold, string info)
    {
        t_player = p;
        t_boss = b;
        t_gold = gold;
        information = info;
    }

    public void TaskAddListener()
    {
        EventCenter.AddListener<string, string>(EventType.Task, TaskCallBack);
    }

    public void TaskRemoveListener()
    {
        EventCenter.RemoveListener<string, string>(EventType.Task, TaskCallBack);
    }

    /// <summary>
    /// boss 死亡时：用任务角色击败任务 boss 即完成
    /// </summary>
    private void TaskCallBack(string player, string boss)
    {
        // Names come from spawned objects, so "(Clone)" is stripped: "Player2(Clone)" matches
        // t_player "2".
        if (isSuccessTask == 1 && player.Replace("(Clone)", "") == "Player" + t_player && boss.Replace("(Clone)", "") == t_boss)
        {
            isSuccessTask = 2;
        }
    }
}
