/// <summary>
/// 装备类型
/// </summary>
public enum BagType
{
    防具,
    武器
}
