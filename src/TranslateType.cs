/// <summary>
/// 指引移动方式：直接到达或缓慢移动
/// </summary>
public enum TranslateType
{
    Direct,
    Slow
}
