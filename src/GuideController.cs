/*
 * Picks the rectangular mask for Rect and the circular one for any other guideType, then forwards
 * to the scaling Guide overload, so every guide sent through here both moves and scales.
 */
using UnityEngine;

/// <summary>
/// 新手指引控制
/// </summary>
public class GuideController : MonoBehaviour
{
    // 矩形、圆形遮罩
    public GuideBase rectGuide;
    public GuideBase circleGuide;

    /// <summary>
    /// 把指引遮罩移到 target
    /// </summary>
    public void Guide(Canvas canvas, RectTransform target, GuideType guideType, float scale, float time,
        TranslateType translateType = TranslateType.Direct, float moveTime = 1.0f)
    {
        GuideBase guide = guideType == GuideType.Rect ? rectGuide : circleGuide;
        guide.Guide(canvas, target, scale, time, translateType, moveTime);
    }
}
