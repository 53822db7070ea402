using UnityEngine;

/// <summary>
/// 主界面（MainScene 的 Canvas 上）
/// </summary>
public class MainUI : MonoBehaviour
{
    /// <summary>
    /// 存档并刷新金币、零件显示
    /// </summary>
    public void MainSave(object o = null)
    {
        SaveManager.Instance.MainSave();
    }

    /// <summary>
    /// 显示奖励弹窗
    /// </summary>
    public void GetPropPanel(Sprite sprite, string text, int num = 0)
    {
    }
}
