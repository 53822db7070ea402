/*
 * Runs a step-by-step tutorial in which each child holding a GuideStep is one step, shown together
 * with the matching entry of guideString. Any key or mouse press advances to the next step. Start
 * collects the steps and shows step 0. NextStep runs the new step before hiding the previous one,
 * and going past the last step destroys the whole guide object.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoviceGuideTipsUI : MonoBehaviour
{
    private GuideController guideController;
    private GuideStep[] steps;
    public int currentStep;
    private Canvas canvas;
    public Text guideText;


    private string[] guideString = new string[]{
        "我是猪小布，浪里小白猪就是我了，欢迎来到猪猪公寓，就让我来向您介绍一下吧。",
        "这里是训练模式，您可以在这里训练喜欢的猪猪，增加你的熟练度。",
        "这里是无尽模式，里面有着无穷无尽的怪物，永无止境，来看看您的极限在哪里吧！",
        "这里是剧情模式，猪猪公寓里发生的大事都在这里啦，每增加一个新关卡都会有活动的哦，抱枕辣酱毛巾牙刷应有尽有，快来参加吧。",
        "这里是挑战模式，您将对猪猪公寓的住户们发起挑战，通过后将有几率获得强力装备。",
        "这里是商城，可以买到所有的游戏角色，如果您觉得您的运气比较好的话，还可以试试转盘抽奖，有几率抽到小黑研发的神奇道具哦！",
        "这里是酒吧，酒吧里有各种各样的饮品可以提供增益效果，为猪猪们提供强力辅助，但是要注意每瓶酒只能生效一局。",
        "这里是角色选择界面，里面有各种猪猪的详细介绍，随时可以更换已经拥有的猪猪。",
        "这里是装备界面，游戏拥有25种特色装备，猪猪最多可以同时携带两件进入战斗，装备可以通过战斗重复获取及使用零件进行强化，最高10级。",
        "这是小黑研究室，阴森的房间内全是小黑发明的各种道具，道具可以使用金币升级，最高10级哦！",
        "这里是楼下任务栏，可以接到各种各样的任务，完成任务将会获得不同数量的金币奖励呢。",
        "这里分别是成就界面、活动界面和设置界面，里面有各种个性化设置、BOSS介绍和成就榜单，还可以进行每日签到领取金币。",
        "好了，我就只能教到这咯，剩下的就由您自己探索啦，欢迎加入官方群了解更多噢。爱粉不易，真心为你，一勺不够，两勺打底！"

    };
    void Start()
    {
        guideController = GetComponent<GuideController>();
        // The last two children are left out of the steps, so with five children, steps holds
        // children 0 to 2.
        steps = new GuideStep[transform.childCount - 2];
        for (int i = 0; i < transform.childCount - 2; i++)
        {
            steps[i] = transform.GetChild(i).GetComponent<GuideStep>();
        }
        canvas = transform.GetComponentInParent<Canvas>();

        ExcuteStep(0);
    }

    public void ExcuteStep(int step)
    {
        // Destroy takes effect at the end of the frame, so the code below still runs, and only the
        // range check keeps a step from being shown.
        if(step>=steps.Length)
        {
            Destroy(gameObject);
        }
        
        currentStep = step;
        if (step >= 0 && step<steps.Length)
        {
            guideText.text = this.guideString[step];
            steps[step].Excute(guideController, canvas);
        }
    }

    public void NextStep()
    {
        currentStep += 1;
        ExcuteStep(currentStep);
        steps[currentStep-1].gameObject.SetActive(false);
    }

    void Update()
    {
        
        if (Input.anyKeyDown)
        {
            NextStep();
        }
    }
}
