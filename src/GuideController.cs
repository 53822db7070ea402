using UnityEngine;

/// <summary>
/// 新手指引控制
/// </summary>
public class GuideController : MonoBehaviour
{
    /// <summary>
    /// 把指引遮罩移到 target
    /// </summary>
    public void Guide(Canvas canvas, RectTransform target, GuideType guideType, float scale, float time,
        TranslateType translateType = TranslateType.Direct, float moveTime = 1.0f)
    {
    }
}
