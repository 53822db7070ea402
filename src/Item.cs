/*
 * Item asset whose Data property adds per-level upgrades, scaled by the saved equip level for its
 * id, to the base stats.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item",menuName = "Inventory/New Item")]
// 物品类
public class Item : ScriptableObject
{
    public string itemName;
    public Sprite itemImage;
    public int id;
    public float[] data = new float[7];
    public float[] data_up = new float[7];
    [TextArea]
    public string itemInfo;
    public BagType bagType;

    public float[] Data {
        get {
            float[] temp = new float[7];
            for (int i = 0; i < data.Length; i++) {
                // For example, data 10, data_up 2 and saveEquip[id] 3 give 16.
                temp[i] = data[i] + data_up[i] * SaveManager.savePlayer.saveEquip[id];
            }
            return temp;
        }
    }
}
