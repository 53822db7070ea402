/// <summary>
/// UnilimitedUI 绑定列表的下标
/// </summary>
public enum UnilimitedUIIndexes
{
    CloseButton,
    EasyModeButton,
    DifficultModeButton,
    MaxModeButton,
    UnilimitedModeIntroduceText
}
