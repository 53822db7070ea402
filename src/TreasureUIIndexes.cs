/// <summary>
/// TreasureUI 绑定列表的下标
/// </summary>
public enum TreasureUIIndexes
{
    CloseButton,
    TreasureInformattionText,
    TreasurePanel,
    TreasureImage
}
