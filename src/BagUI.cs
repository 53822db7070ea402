using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包面板
/// </summary>
public class BagUI : MonoBehaviour
{
    /// <summary>
    /// 物品信息
    /// </summary>
    public Text itemInfo;

    /// <summary>
    /// 选中的物品
    /// </summary>
    public Item PickItem;

    public void UpdateItemInfo(string text)
    {
        itemInfo.text = text;
    }
}
