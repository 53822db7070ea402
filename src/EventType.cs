/// <summary>
/// 事件类型
/// </summary>
public enum EventType
{
    Victory,
    Task,
    Chat,
    Login,
    Logon
}
