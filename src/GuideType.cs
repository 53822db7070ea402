/// <summary>
/// 指引形状
/// </summary>
public enum GuideType
{
    Rect,
    Cirle
}
