/*
 * Keeps one panel per name under this object: ShowUI reactivates the cached one or instantiates
 * the prefab loaded from Resources under UI/, and CloseUI hands the destroy flag to that panel's
 * Close. The static instance is only set in Awake, so calls through it must come after that.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 面板管理（在 Canvas 上，面板生成在它下面）
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    // 已生成的面板，按名字
    private Dictionary<string, BaseUI> uiDic = new Dictionary<string, BaseUI>();

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 显示名为 name 的面板（复用隐藏的，否则从 "UI/" + name 生成到 Canvas 下）
    /// </summary>
    public T ShowUI<T>(string name) where T : BaseUI
    {
        BaseUI ui;
        // A cached panel that has since been destroyed compares equal to null in Unity, so it is
        // instantiated again and its entry is overwritten.
        if (uiDic.TryGetValue(name, out ui) && ui != null)
        {
            ui.gameObject.SetActive(true);
        }
        else
        {
            ui = Instantiate(Resources.Load<GameObject>("UI/" + name), transform).GetComponent<T>();
            uiDic[name] = ui;
        }
        return ui as T;
    }

    public void CloseUI(string name, bool isDestroy)
    {
        BaseUI ui;
        if (uiDic.TryGetValue(name, out ui) && ui != null)
        {
            ui.Close(isDestroy);
        }
    }
}
