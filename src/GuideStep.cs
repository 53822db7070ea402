/*
 * One guide step: Excute activates this step's own GameObject, then passes its inspector-set
 * target, shape, scale and timing to the controller, which picks and drives the mask.
 */
using UnityEngine;

/// <summary>
/// 新手指引的一步
/// </summary>
public class GuideStep : MonoBehaviour
{
    public RectTransform target;
    public GuideType guideType = GuideType.Cirle;
    public float scale = 2;
    public float time = 1;
    public TranslateType translateType = TranslateType.Direct;
    public float moveTime = 1;

    /// <summary>
    /// 显示这一步并指引到 target
    /// </summary>
    public void Excute(GuideController controller, Canvas canvas)
    {
        gameObject.SetActive(true);
        controller.Guide(canvas, target, guideType, scale, time, translateType, moveTime);
    }
}
