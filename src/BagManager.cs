/// <summary>
/// 背包管理
/// </summary>
public static class BagManager
{
    /// <summary>
    /// 物品的名字、介绍和当前属性（介绍里的 {0}..{6} 换成当前的 Data）
    /// </summary>
    public static string RefreshInfo(Item item)
    {
        object[] data = System.Array.ConvertAll(item.Data, d => (object)d);
        return item.itemName + "\n" + string.Format(item.itemInfo, data);
    }
}
