/*
 * Gives panel scripts a component from the UI object stored at a list index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 面板上按顺序绑定的 UI 物体
/// </summary>
public class UIBind : MonoBehaviour
{
    public List<GameObject> uiList = new List<GameObject>();

    public T GetUI<T>(int i)
    {
        return uiList[i].GetComponent<T>();
    }
}
