/*
 * Reuses effect objects per prefab index: GetFormPool reactivates and returns the first inactive
 * copy, or instantiates particles[i] under the pool and records it. A copy becomes reusable once
 * deactivated, as Particle does after its liveTime.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效对象池
/// </summary>
public class PlayPool : MonoBehaviour
{
    public static PlayPool instance;
    //特效预制体 (2 受击, 3 死亡)
    public List<GameObject> particles = new List<GameObject>();
    Dictionary<int, List<GameObject>> pool = new Dictionary<int, List<GameObject>>();

    private void Awake()
    {
        instance = this;
    }

    public GameObject GetFormPool(int i)
    {
        if (!pool.ContainsKey(i))
            pool.Add(i, new List<GameObject>());
        foreach (var p in pool[i])
        {
            if (p != null && !p.activeSelf)
            {
                p.SetActive(true);
                return p;
            }
        }
        GameObject n = Instantiate(particles[i], transform);
        pool[i].Add(n);
        return n;
    }
}
