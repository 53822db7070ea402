/*
 * Bag grid cell. SetupSlot shows an item only when its saved equip level is above zero. A click
 * passes the item's refreshed info to bagUI and marks it as picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour {
    public int slotID;
    // 格子中物品
    public Item slotItem;
    // 格子图片
    public Image slotImage;
    // bagUI对象;
    public BagUI bagUI;

    // 物品对象在格子中的表现形式
    public GameObject itemInSlot;

    public void ItemOnClicked()
    {
        bagUI.UpdateItemInfo(BagManager.RefreshInfo(slotItem));
        bagUI.PickItem = slotItem;
    }
    
    // 格子初始化，载入数据
    public void SetupSlot(Item item) {
        // A null item or a level of zero or less hides itemInSlot and leaves the previous slotItem
        // in place.
        if (item == null || SaveManager.savePlayer.saveEquip[item.id] <= 0) {
            // 清空格子内容
            itemInSlot.SetActive(false);

            return;
        }
        
        slotImage.sprite = item.itemImage;
        slotItem = item;

    }
}
