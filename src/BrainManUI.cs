/*
 * Sign-in panel that shows a random riddle each time it opens. The answer button reveals the
 * answer and, once per opening, adds gold, shows MainUI's reward popup and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 脑筋急转弯面板（签到奖励）：0 关闭按钮，1 问题，2 答案按钮，3 答案
/// </summary>
public class BrainManUI : BaseUI
{
    // 签到金币
    public int gold = 100;
    private bool isGet;
    private Dictionary<string, string> question;
    private MainUI mainUI;

    public override void OnAwake()
    {
        base.OnAwake();
        // The panel must be parented to an object that has MainUI, or later calls on mainUI fail.
        mainUI = transform.parent.GetComponent<MainUI>();
        // Close(false) only hides the panel, so OnEnable runs again and picks a new question the
        // next time it opens.
        bind.GetUI<Button>(0).onClick.AddListener(() => { Close(false); });
        bind.GetUI<Button>(2).onClick.AddListener(Answer);
    }

    // 每次签到打开时换一道题
    void OnEnable()
    {
        // Needs at least one riddle: with an empty table, Random.Range(0, 0) returns 0 and ids[0]
        // throws.
        List<string> ids = new List<string>(ConfigManager.Instance.brainManData.dataDic.Keys);
        question = ConfigManager.Instance.GetBrainManById(ids[Random.Range(0, ids.Count)]);
        bind.GetUI<Text>(1).text = question["question"];
        bind.GetUI<Text>(3).text = "";
        isGet = false;
    }

    // 看答案，领一次签到金币
    void Answer()
    {
        bind.GetUI<Text>(3).text = question["answer"];
        if (isGet)
        {
            return;
        }
        isGet = true;
        SaveManager.Save.gold += gold;
        mainUI.GetPropPanel(GameManager.vars.spriteIcon[0], "签到成功", gold);
        mainUI.MainSave();
    }
}
