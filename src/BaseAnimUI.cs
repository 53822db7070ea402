/// <summary>
/// 带动画的面板基类（BuffPanel）
/// </summary>
public class BaseAnimUI : BaseUI
{
}
