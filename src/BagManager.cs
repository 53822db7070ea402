/// <summary>
/// 背包管理
/// </summary>
public static class BagManager
{
    /// <summary>
    /// 物品的名字、介绍和当前属性
    /// </summary>
    public static string RefreshInfo(Item item)
    {
        return "";
    }
}
