/*
 * Fills one list item from a config row: its child Text shows row["name"], and each click writes
 * row["info"] into the given infoText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图鉴条目
/// </summary>
public class AtlasItem : MonoBehaviour
{
    /// <summary>
    /// 显示名字，点击时把介绍显示到 infoText
    /// </summary>
    public void Init(Dictionary<string, string> row, Text infoText)
    {
        GetComponentInChildren<Text>().text = row["name"];
        GetComponent<Button>().onClick.AddListener(() => { infoText.text = row["info"]; });
    }
}
