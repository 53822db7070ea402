/*
 * Rebuilds the bag grid on every enable: it destroys the previous slots and instantiates one Slot
 * per myBag item, giving each its index, this panel and a click listener. It then shows the armour
 * and weapon worn by the current character. WearItem writes the picked item's id into the save
 * arrays at index choosename, and OnDisable saves the player file.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包面板：打开时按 Inventory 生成格子，显示携带的防具、武器
/// </summary>
public class BagUI : MonoBehaviour
{
    public Inventory myBag;
    public GameObject slotPrefab;
    // 格子的父物体
    public Transform grid;
    // 携带的防具、武器
    public PickSlot[] pickSlots;

    /// <summary>
    /// 物品信息
    /// </summary>
    public Text itemInfo;

    /// <summary>
    /// 选中的物品
    /// </summary>
    public Item PickItem;

    /// <summary>
    /// Kept so the next OnEnable can destroy the slots of the previous opening instead of stacking
    /// new ones.
    /// </summary>
    private List<Slot> slots = new List<Slot>();

    void OnEnable()
    {
        foreach (Slot s in slots)
        {
            Destroy(s.gameObject);
        }
        slots.Clear();
        for (int i = 0; i < myBag.itemList.Count; i++)
        {
            Slot slot = Instantiate(slotPrefab, grid).GetComponent<Slot>();
            slot.slotID = i;
            slot.bagUI = this;
            slot.itemInSlot.GetComponent<Button>().onClick.AddListener(slot.ItemOnClicked);
            slot.SetupSlot(myBag.itemList[i]);
            slots.Add(slot);
        }
        ShowPicks();
    }

    // 存档：穿上和卸下的装备
    void OnDisable()
    {
        SaveManager.Instance.ForeverSave("savePlayer");
    }

    /// <summary>
    /// 按钮：穿上选中的物品
    /// </summary>
    public void WearItem()
    {
        if (PickItem == null)
        {
            return;
        }
        // choosename must parse as an int and be a valid index into chooseArmor and chooseWeapon,
        // or this throws.
        int index = int.Parse(SaveManager.Save.choosename);
        if (PickItem.bagType == BagType.防具)
        {
            SaveManager.savePlayer.chooseArmor[index] = PickItem.id;
        }
        else
        {
            SaveManager.savePlayer.chooseWeapon[index] = PickItem.id;
        }
        ShowPicks();
    }

    // 显示携带的防具、武器
    void ShowPicks()
    {
        int index = int.Parse(SaveManager.Save.choosename);
        foreach (PickSlot pick in pickSlots)
        {
            // Each pick slot reads the armour or weapon array according to its own BagType.
            int id = pick.BagType == BagType.防具 ? SaveManager.savePlayer.chooseArmor[index] : SaveManager.savePlayer.chooseWeapon[index];
            Item item = myBag.itemList.Find(it => it.id == id);
            // When no item in myBag has the saved id, the pick slot is hidden.
            pick.gameObject.SetActive(item != null);
            if (item != null)
            {
                pick.GetComponent<Image>().sprite = item.itemImage;
            }
        }
    }

    public void UpdateItemInfo(string text)
    {
        itemInfo.text = text;
    }
}
