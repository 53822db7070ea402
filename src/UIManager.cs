using UnityEngine;

/// <summary>
/// 面板管理
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 显示名为 name 的面板（复用隐藏的，否则从 "UI/" + name 生成到 Canvas 下）
    /// </summary>
    public T ShowUI<T>(string name) where T : BaseUI
    {
        return null;
    }

    public void CloseUI(string name, bool isDestroy)
    {
    }
}
