/*
 * Thin wrappers over Object.Instantiate. One copies a given prefab under a parent, and the other
 * two first load the prefab from Resources by path, then place it at a position with no rotation
 * or under a parent.
 */
using UnityEngine;

/// <summary>
/// 物体生成工厂
/// </summary>
public static class FactoryManager
{
    public static GameObject Create(GameObject prefab, Transform parent)
    {
        return Object.Instantiate(prefab, parent);
    }

    /// <summary>
    /// 从 Resources 加载预制体并生成
    /// </summary>
    public static GameObject Create(string path, Vector3 position)
    {
        return Object.Instantiate(Resources.Load<GameObject>(path), position, Quaternion.identity);
    }

    public static GameObject Create(string path, Transform parent)
    {
        return Object.Instantiate(Resources.Load<GameObject>(path), parent);
    }
}
