/*
 * Main screen: shows gold and parts from SaveManager.Save on start and after each MainSave, opens
 * named panels through UIManager after a Play call on GameManager, and fills the reward popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面（MainScene 的 Canvas 上）：按钮打开各面板，显示金币、零件
/// </summary>
public class MainUI : MonoBehaviour
{
    public Text goldText;
    public Text roomText;
    // 奖励弹窗
    public GameObject propPanel;
    public Image propImage;
    public Text propText;

    void Start()
    {
        ShowMoney();
    }

    /// <summary>
    /// 按钮：打开名为 name 的面板
    /// </summary>
    public void ShowUI(string name)
    {
        GameManager.Instance.Play(0, 0, 1f, false);
        UIManager.instance.ShowUI<BaseUI>(name);
    }

    /// <summary>
    /// 存档并刷新金币、零件显示
    /// </summary>
    public void MainSave(object o = null)
    {
        // Both stores are written before the text is refreshed.
        SaveManager.Instance.MainSave();
        ShowMoney();
    }

    void ShowMoney()
    {
        goldText.text = SaveManager.Save.gold.ToString();
        roomText.text = SaveManager.Save.room.ToString();
    }

    /// <summary>
    /// 显示奖励弹窗
    /// </summary>
    public void GetPropPanel(Sprite sprite, string text, int num = 0)
    {
        propImage.sprite = sprite;
        // A count of 0 or less leaves the text bare; text "Gold" with num 5 shows "Gold x5".
        propText.text = num > 0 ? text + " x" + num : text;
        propPanel.SetActive(true);
    }
}
