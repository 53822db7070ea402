using System.Collections.Generic;
using UnityEngine;

// 创建一个通用的菜单项 便于ScriptableObject对象被实例化并对其变量赋值
[CreateAssetMenu(fileName = "New Inventory", menuName = "Inventory/New Inventory")]
public class Inventory : ScriptableObject
{
    // 一个单位能拥有多个物品 List类集合

    public List<Item> itemList = new List<Item>();
}
