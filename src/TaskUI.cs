/*
 * Task board panel in which a task pairs a random player character with a random boss and a reward
 * of 20 to 50, plus a story from nine templates. The task is kept in the TaskManager on the
 * StaticManager object. The button follows TaskManager.isSuccessTask: 0 lets the player accept, 1
 * shows the task as accepted, and 2 lets the player claim. Refreshing costs 10 gold, and claiming
 * also refreshes, so it charges 10 gold again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskUI : BaseUI
{
    TaskManager taskManager;

    MainUI mainUI;
    string task_player = "";
    string task_boss = "";
    string task_information = "";
    int task_gold = 0;
    public Text taskText;
    public Text acceptBtnText;
    public Button acceptBtn;
    public override void OnAwake()
    {
        base.OnAwake();
        taskManager = GameObject.Find("StaticManager").GetComponent<TaskManager>();
        mainUI = transform.parent.GetComponent<MainUI>();
		
		bind.GetUI<Button>(0).onClick.AddListener(()=>{Close(false);});
       
    }

    void OnEnable()
    {
        // An empty information string means no task has been generated yet, so the text is left
        // unchanged.
        if (taskManager.information != "")
        {
            taskText.text = SetText(ConfigManager.Instance.GetPlayerById(taskManager.t_player)["name"],
                            ConfigManager.Instance.GetEnemyById(taskManager.t_boss)["name"],
                            taskManager.t_gold, taskManager.information);
        }
        BtnChooseText();
    }

    //刷新任务事件
    public void RefreshTask()
    {
        // With under 10 gold, only the tip appears. With exactly 10, the refresh goes ahead and
        // gold drops to 0.
        if (SaveManager.Save.gold >= 10)
        {
            SaveManager.Save.gold -= 10;
        }
        else
        {
            GameManager.Instance.SetTip("金币不足");
            return;
        }

        // The first refresh only clears isOnce. Every later refresh calls TaskRemoveListener
        // before the new task replaces the old one.
        if (taskManager.isOnce)
        {
            taskManager.isOnce = false;
        }
        else
        {
            taskManager.TaskRemoveListener();
        }


        task_player = GameManager.Instance.RandomPlayer();
        task_boss = GameManager.Instance.RandomBoss();
        // Integer range with an excluded upper bound, so the reward is 20 to 50 inclusive.
        task_gold = Random.Range(20, 51);

        task_information = Information(ConfigManager.Instance.GetPlayerById(task_player)["name"],
                                        ConfigManager.Instance.GetEnemyById(task_boss)["name"]);

        taskText.text = SetText(ConfigManager.Instance.GetPlayerById(task_player)["name"],
                                        ConfigManager.Instance.GetEnemyById(task_boss)["name"],
                                        task_gold, task_information);

        // A new task starts un-accepted, so the button offers to accept again.
        taskManager.isSuccessTask = 0;
        taskManager.TaskInformation(task_player, task_boss, task_gold, task_information);

        BtnChooseText();
    }

    //接取任务事件
    public void AcceptTask()
    {
        // Values 0 and 1 both register the listener and mark the task accepted; only 2 pays out.
        if (taskManager.isSuccessTask != 2)
        {
            taskManager.TaskAddListener();
            taskManager.isSuccessTask = 1;

        }
        else
        {
            mainUI.GetPropPanel(GameManager.vars.spriteIcon[0],"领取成功",0);
            // The reward is added to Save.room, not to gold.
            SaveManager.Save.room += taskManager.t_gold;
            mainUI.MainSave(null);
            taskManager.isSuccessTask = 0;
            // Claiming resets the state to 0 and then refreshes. If gold is under 10, the refresh
            // stops at the tip, so the finished task's text stays and the button offers to accept
            // again.
            RefreshTask();
        }
        BtnChooseText();
    }


    private void BtnChooseText()
    {
        if (taskManager.isSuccessTask == 0)
        {
            acceptBtnText.text = "接受任务";
            acceptBtn.interactable = true;
        }
        else if (taskManager.isSuccessTask == 1)
        {
            acceptBtnText.text = "已接受";
            acceptBtn.interactable = false;
        }
        else if (taskManager.isSuccessTask == 2)
        {
            acceptBtnText.text = "领取奖励";
            acceptBtn.interactable = true;
        }
        else
        {
            acceptBtnText.text = "接受任务";
            acceptBtn.interactable = false;
        }
    }

    /// <summary>
    /// Builds the shown text: the story, a blank line, the goal line naming player and boss, then
    /// the reward line. For example, gold 30 ends the text with a reward of 30.
    /// </summary>
    private string SetText(string player, string boss, int gold, string infor)
    {
        string task_text = string.Format("\n\n任务目标：使用{0}击败一次{1}", player, boss);
        string task_gold = string.Format("\n奖励零件：{0}", gold);

        return infor + task_text + task_gold;
    }

    private string Information(string p, string b)
    {
        string text = "";
        // Picks one of nine templates, numbered 0 to 8. Template 2 names only the player, and
        // template 3 passes the boss first, so its placeholder order is reversed.
        int index = Random.Range(0, 9);
        switch (index)
        {
            case 0:
                text = string.Format("前天，公寓里许多东西莫名其妙地不见了，就连{0}的肥皂居然都被偷走了，几经查找之下，发现竟然是{1}干的，可恶，这可引起了众怒！", p, b);
                break;
            case 1:
                text = string.Format("{0}在宁宁小店看上了一箱牛奶，他发现用了猪益达给的优惠卷后竟然只需要0.99元，立马就下单了，等回家打开时，却发现里面竟然是{1}。", p, b);
                break;
            case 2:
                text = string.Format("最近里公寓总出现了一些奇怪的生物，非常凶狠，猪猪公寓下属委员会委托{0}进行清除，誓要还公寓一片安宁。", p);
                break;
            case 3:
                text = string.Format("某天深夜，小小布突然大哭了起来，公寓里的猪猪都被吵醒了，赶到时发现{0}竟趴在他身上，作为守布者联盟一员的{1}大喝一声，出手将其赶走。", b,p);
                break;
            case 4:
                text = string.Format("这天天气晴朗，{0}打算出门逛街，殊不知在路上突然被什么东西绊倒了，爬起来一看，竟然是{1}正摊在马路上晒太阳。", p, b);
                break;
            case 5:
                text = string.Format("猪海棠在一次写诗的时候，将棠诗三百首放在了桌子上忘了拿走，回头却发现被{1}啃坏了，{0}挺身而出，决定替猪海棠报仇雪恨。", p,b);
                break;
            case 6:
                text = string.Format("一天{0}在打扫卫生时突然听到了冰箱里有动静，打开后发现竟然是{1}在偷吃东西，看来这货是上厕所打灯，找屎！", p, b);
                break;
            case 7:
                text = string.Format("编辑部里此时忙作一团，尼古拉斯张三竟被{1}绑走，为了让尼古拉斯张三按时交稿，猪大力委托{0}前去救出尼古拉斯张三。", p, b);
                break;
            case 8:
                text = string.Format("忙了一天的{0}回到卧室，竟然发现{1}正躺在自己的床上吃生煎，还把汁溅得到处都是，此仇不报非君子呀！", p, b);
                break;
        }
        return text;
    }
}
