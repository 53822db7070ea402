/// <summary>
/// 脑筋急转弯面板（签到奖励）
/// </summary>
public class BrainManUI : BaseUI
{
}
