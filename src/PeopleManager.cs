/*
 * Every 27 seconds, after a first wait of 5, spawns a random player prefab that walks in from the
 * left or right anchor under a speech bubble, then picks a new random tip and re-enables the
 * bubble. Clicking the bubble grants a little gold, saves, and disables the button until the next
 * spawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class PeopleManager : MonoBehaviour
{
    /// <summary>
    /// Counts down each frame in GeneratePeople and is reset to 27 after each spawn.
    /// </summary>
    private float GenerateTime = 5;
    ManagerVars vars;
    private string[] tips = new string[]{
        "点击气泡送你小金币噢",
        "酒吧饮料很好喝，可惜只能生效一局呢",
        "小黑研究室的道具需要在商城转盘中抽取噢",
        "听说打败了训练人偶，会有彩蛋呢",
        "等级有尽头吗？不，猪猪公寓没有终点！",
        "开发者目前：工作未定，资金不足，头发暂无",
        "真的有人见过一百头母猪排队掉进水里吗？",
        "猪悠悠正在骑电瓶车赶来的路上",
        "男人要肾好，就要喝肾宝",
        "不会真的有猪被地图里的的机关打败吧？",
        "听说楼下的歪脖子树昨天又救了一只猪",
        "有没有人想听听棠诗三百首？",
        "最好的朋友就在身边，最爱的人就在对面",
        "人生没有彩排，每一天都是现场直播",
        "多读书，多看报，少吃零食，多睡觉！",
        "听说猪咖喱的父亲是卖猪肉的",
        "猪一飞居然是高铁狂魔......",
        "要不要试试切腹自尽?",
        "是弹一闪厉害一点还是如来神掌更厉害一点",
        "呼伦贝尔大草原我来啦",
        "猪益达哪里来的那么多优惠卷？",
        "眩晕可以有效阻止辣椒爆炸噢",
        "不要说脏话，小心猪文明",
        "吕氏春秋我有了，女朋友在哪领？",
        "保护小小猪，是我们每只猪猪的责任",
        "猪益达是公寓最有种的猪",
        "猪生不就是起起落落，落落落落吗？",
        "猪神奇配上爱情椅才是真正的天魔覆灭",
        "猪貂蝉的手机密码究竟是什么？",
        "到底是多无聊的人才听猪小咸的节目",
        "没有猪益达在的厕所仿佛少了点什么",
        "爱粉不易，真心为你，一勺不够，两勺打底",
        "猪一飞做的饭里有毒...",
        "对于猪咖喱来说，回蓝就等于回血",
        "余山上都是蛇，那黄山上岂不都是色狼？",
        "传闻有一个盒子可以打开异次元通道",
        "如果你找不到猪益达，发个红包就好了",
        "其实我觉得猪海棠装修的房子还不错",
        "我们来玩成语接龙吧，我先来，为所欲为",
        "不会跳舞？速成雷字舞了解一下",
        "让我装修，厕所一定要开两扇门",
    };

    public Transform left;
    public Transform right;
    public RectTransform rec;
    public Button btn;
    public Text tip;
    void Start()
    {
        vars = ManagerVars.GetManagerVars();
    }

    // Update is called once per frame
    void Update()
    {
        GeneratePeople();
    }

    public void GeneratePeople()
    {

        GenerateTime -= Time.deltaTime;
        if (GenerateTime <= 0)
        {

            // Integer Random.Range excludes the upper bound, so index is 0 or 1: 0 spawns at the
            // left walking right, and 1 spawns at the right walking left.
            int index = Random.Range(0, 2);
            btn.interactable = true;
            tip.text = tips[Random.Range(0,tips.Length)];
            if (index == 0)
            {
                GameObject p = Instantiate(Resources.Load("Player/Player" + GameManager.Instance.RandomPlayer()) as GameObject, left);
                p.AddComponent<PlayerMove>();
                p.AddComponent<UIFollow>().recTransform = rec;
                // The walker lives exactly as long as the spawn interval, so it is removed around
                // the time the next one appears.
                Destroy(p, 27);
            }
            else
            {
                GameObject p = Instantiate(Resources.Load("Player/Player" + GameManager.Instance.RandomPlayer()) as GameObject, right);
                // toRight is set before PlayerMove.Start runs, so the mirroring to face left takes
                // effect.
                p.AddComponent<PlayerMove>().toRight = false;
                p.AddComponent<UIFollow>().recTransform = rec;
                Destroy(p, 27);
            }

            GenerateTime = 27;
        }
    }

    /// <summary>
    /// 点击气泡：送小金币，下一个小人出现前不能再点
    /// </summary>
    public void BubbleClick()
    {
        // Grants 1 to 5 gold, because the upper bound of 6 is excluded.
        SaveManager.Save.gold += Random.Range(1, 6);
        btn.interactable = false;
        // Saving goes through the MainUI on the scene object named Canvas.
        GameObject.Find("Canvas").GetComponent<MainUI>().MainSave();
    }
}
