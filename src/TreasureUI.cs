/*
 * Treasure selection and upgrade panel. It builds one toggle per treasure plus a leading "no
 * treasure" toggle, enables each toggle from the saved treasure level, and shows the chosen
 * treasure's icon and level-scaled stats. Toggle slot i maps to treasure index i - 1, so slot 0
 * stands for index -1. Choosing a treasure writes SaveManager.Save.chooseTreasure and saves.
 * Upgrading spends parts or gold, rolls a 50% chance to raise the level up to a cap of 10, then
 * persists through SaveManager and MainUI.MainSave.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TreasureUI : BaseUI
{
    private MainUI mainUI;
    private Text treasureInformationText;
    /// <summary>
    /// Zero-based index into saveTreasure for the treasure last shown. NullButtonClick leaves it
    /// unchanged.
    /// </summary>
    private int treasureIndex;
    public List<Toggle> btns = new List<Toggle>();

    public override void OnAwake()
    {
        base.OnAwake();
        bind.GetUI<Button>((int)TreasureUIIndexes.CloseButton).onClick.AddListener(delegate
        {
            Close();
        });
        mainUI = GameObject.Find("Canvas").GetComponent<MainUI>();
        treasureInformationText = bind.GetUI<Text>((int)TreasureUIIndexes.TreasureInformattionText);
        for (int i = 0; i < Defines.TreasureMaxID + 1; i++)
        {
            Toggle toggle = FactoryManager.Create("Item/TreasureUIIItem", bind.GetUI<Transform>((int)TreasureUIIndexes.TreasurePanel)).GetComponent<Toggle>();
            toggle.group = bind.GetUI<ToggleGroup>((int)TreasureUIIndexes.TreasurePanel);
            // The icon name uses i - 1, so slot 0 loads "Treasure-1", the same sprite
            // NullButtonClick shows.
            toggle.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icon/TreasureIcon/Treasure" + (i - 1).ToString());
            btns.Add(toggle);
            // The loop variable is copied so each listener captures its own slot number rather
            // than the shared i.
            int index = i;
            if (index > 0)
            {
                btns[index].onValueChanged.AddListener(delegate (bool value)
                {
                    ButtonClick(index - 1, value);
                });
            }
        }
        // Slot 0 is wired separately because it maps to no treasure and goes to NullButtonClick.
        btns[0].onValueChanged.AddListener(delegate (bool value)
        {
            NullButtonClick(value);
        });
    }

    /// <summary>
    /// Runs on every show, so toggle states and the selection reflect the current save data.
    /// </summary>
    private void OnEnable()
    {
        ChooseTreasure();
    }

    #region 选择道具
    private void ChooseTreasure()
    {
        for (int i = 1; i < btns.Count; i++)
        {
            // A level below 1 means the treasure is not owned, so its toggle is disabled.
            if (SaveManager.savePlayer.saveTreasure[i - 1] < 1)
            {
                btns[i].interactable = false;
            }
            else
            {
                btns[i].interactable = true;
            }
        }
        treasureIndex = SaveManager.Save.chooseTreasure;
        // Falls back to "no treasure" when nothing is saved or the saved treasure is not owned.
        if (treasureIndex == -1)
        {
            btns[0].isOn = true;
            NullButtonClick();
        }
        else if (btns[treasureIndex + 1].interactable == false)
        {
            btns[0].isOn = true;
            NullButtonClick();
        }
        else
        {
            // Setting isOn to a value it already has raises no change event, so ButtonClick is
            // called directly to make sure the display updates.
            btns[treasureIndex + 1].isOn = true;
            ButtonClick(treasureIndex);
        }
    }

    //选择道具
    public void FigureTreasure()
    {
        // Shows the icon and stats for treasureIndex, stores it as the chosen treasure and writes
        // the binary save.
        bind.GetUI<Image>((int)TreasureUIIndexes.TreasureImage).sprite = Resources.Load<Sprite>("Icon/TreasureIcon/Treasure" + treasureIndex.ToString());
        treasureInformationText.text = Information(SaveManager.savePlayer.saveTreasure[treasureIndex]);
        SaveManager.Save.chooseTreasure = treasureIndex;
        SaveManager.Instance.SaveDataByBin();
    }
    #endregion

    //道具信息
    private string Information(int lv)
    {
        // The stats scale with lv. For treasure 0 at level 5 the text shows 60 + 5*4 = 80% attack
        // and 3 + 5/5 = 4 sows, using integer division. For treasure 1 at level 3 it shows 3 + 3/2
        // = 4% and 3 + 3/2.5f = 4.2 seconds.
        if (treasureIndex == 0)
        {
            return string.Format("【菲尔普斯山寨防水机】\n人在江湖飘，哪能不挨刀，俺是猪小布，保命用小号！猪小布的备用手机，可召唤一群母猪发起冲锋。\n\n等级：{0}\n攻击倍率：{1} %\n召唤母猪个数：{2}\n冷却时间：30秒", lv, 60 + lv * 4, 3 + lv / 5);
        }
        if (treasureIndex == 1)
        {
            return string.Format("【爱情椅】\n猪大力为猪益达亲手做的椅子，相传两人坐在椅子上可以迅速拉近距离。在椅子附近可持续恢复蓝量\n\n等级：{0}\n每次回蓝：{1}%\n持续时间：{2}秒\n冷却时间：35秒", lv, 3 + lv / 2, 3 + lv / 2.5f);
        }
        if (treasureIndex == 2)
        {
            return string.Format("【口香糖】\n清新口气你我更亲近，猪益达代言的口香糖，味道正宗，粘力惊人，被口香糖黏住的敌人将会陷入眩晕（对boss效果减半）\n\n等级：{0}\n攻击倍率：{1} %\n眩晕时间：{2}\n冷却时间：12秒", lv, 100 + lv * 3, 1 + lv / 2.5f);
        }
        if (treasureIndex == 3)
        {
            return string.Format("【幸运星手链】\n猪小布和猪貂蝉的定情手链，能证实的是，只有猪小布可以欺负猪貂蝉，其他人？没门！使用后将召唤猪小布灵魂，持续时间内，抵挡飞行子弹伤害\n\n等级：{0}\n持续时间：{1}秒\n冷却时间：30秒", lv, 3 + lv / 2.5f);
        }
        if (treasureIndex == 4)
        {
            return string.Format("【美少女魔法棒】\n猪咖喱的隐藏身份，用最甜美的声音打败最强大的魔王，使用魔法棒后的一段时间内将持续提升自身暴击率\n\n等级：{0}\n提升暴击率：{1}%\n持续时间：{2}秒\n冷却时间：35秒", lv, 10 + lv * 1.5f, 5 + lv);
        }
        if (treasureIndex == 5)
        {
            return string.Format("【豪华手抓饼】\n猪小咸的专属奢华版手抓饼，特制培根加蛋 ，DoubleCheese变态辣！饱腹神器，使用后持续恢复一定的血量。\n\n等级：{0}\n回血量：{1}%\n持续时间：3秒\n冷却时间：90秒", lv, 10 + lv * 5);
        }
        if (treasureIndex == 6)
        {
            return string.Format("【弹幕盒子】\n连同异世界的神奇弹幕盒子，传闻这其实是小黑的传世之作，打开后将从异世界中获得随机掉落品奖赏(满级六个)\n\n等级：{0}\n掉落数量：{1}个\n冷却时间：90秒", lv, 1 + lv * 0.5f);
        }
        // Any index outside 0 to 6 yields an empty description.
        return "";
    }

    #region 强化
    public void StrengthenByGearButton()
    {
        // Upgrading needs a saved choice; -1 means none.
        if (SaveManager.Save.chooseTreasure == -1)
        {
            GameManager.Instance.SetTip("强化了个寂寞");
            return;
        }
        // Costs 50 of Save.room, which the tip calls parts. The cost is deducted whether or not
        // the random roll succeeds, but only while the level is below 10.
        if (SaveManager.Save.room >= 50)
        {
            if (SaveManager.savePlayer.saveTreasure[treasureIndex] < 10)
            {
                Strengthen();
                SaveManager.Save.room -= 50;
                // Persists the player data, then MainUI.MainSave stores the changed currency.
                SaveManager.Instance.ForeverSave("savePlayer");
                mainUI.MainSave();
            }
            else
            {
                GameManager.Instance.SetTip("等级已达上限");
            }
        }
        else
        {
            GameManager.Instance.SetTip("零件不足");
        }
    }
    public void StrengthenByGoldButton()
    {
        if (SaveManager.Save.chooseTreasure == -1)
        {
            GameManager.Instance.SetTip("强化了个寂寞");
            return;
        }
        // Same flow as the parts path, using 100 gold instead.
        if (SaveManager.Save.gold >= 100)
        {
            if (SaveManager.savePlayer.saveTreasure[treasureIndex] < 10)
            {
                Strengthen();
                SaveManager.Save.gold -= 100;
                SaveManager.Instance.ForeverSave("savePlayer");
                mainUI.MainSave();
            }
            else
            {
                GameManager.Instance.SetTip("等级已达上限");
            }
        }
        else
        {
            GameManager.Instance.SetTip("金币不足");
        }
    }
    private void Strengthen()
    {
        // The integer Random.Range excludes its upper bound, so this returns 0 or 1 with equal
        // odds.
        switch (Random.Range(0, 2))
        {
            case 0:
                GameManager.Instance.SetTip("强化失败");
                break;
            case 1:
                // The level is raised in place and the text is refreshed immediately with the new
                // value.
                SaveManager.savePlayer.saveTreasure[treasureIndex]++;
                treasureInformationText.text = Information(SaveManager.savePlayer.saveTreasure[treasureIndex]);
                GameManager.Instance.SetTip("强化成功");
                mainUI.GetPropPanel(Resources.Load<Sprite>("Icon/TreasureIcon/Treasure" + treasureIndex.ToString()), "恭喜你！强化成功，等级+1");
                break;
        }
    }
    #endregion

    //无道具
    public void NullButtonClick(bool value = true)
    {
        // A toggle in the group reports false when another toggle takes over. That deselect is
        // ignored so only the newly selected toggle acts.
        if (!value)
        {
            return;
        }
        treasureInformationText.text = "真正的勇士，不屑于使用道具";
        bind.GetUI<Image>((int)TreasureUIIndexes.TreasureImage).sprite = Resources.Load<Sprite>("Icon/TreasureIcon/Treasure-1");
        // Unlike FigureTreasure, this does not call SaveDataByBin itself.
        SaveManager.Save.chooseTreasure = -1;
    }
    //有道具
    public void ButtonClick(int index, bool value = true)
    {
        // Ignores the deselect event for the same reason as NullButtonClick.
        if (!value)
        {
            return;
        }
        treasureIndex = index;
        FigureTreasure();
    }
}
