using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新手指引遮罩基类
/// </summary>
public class GuideBase : MonoBehaviour
{
    protected Material material;

    /// <summary>
    /// 目标的四个角（左下、左上、右上、右下）
    /// </summary>
    protected Vector3[] targetCorners = new Vector3[4];

    // 缩放
    protected float scaleTime;
    protected float scaleTimer;
    protected bool isScaling;

    protected virtual void Awake()
    {
        material = GetComponent<Image>().material;
    }

    /// <summary>
    /// 取目标四角，把遮罩中心移到目标（直接或在 moveTime 内）
    /// </summary>
    public virtual void Guide(Canvas canvas, RectTransform target, TranslateType translateType = TranslateType.Direct,
        float moveTime = 1.0f)
    {
        target.GetWorldCorners(targetCorners);
    }

    /// <summary>
    /// 从 scale 倍大小在 time 秒内缩到目标大小
    /// </summary>
    public virtual void Guide(Canvas canvas, RectTransform target, float scale, float time,
        TranslateType translateType = TranslateType.Direct, float moveTime = 1.0f)
    {
        Guide(canvas, target, translateType, moveTime);
    }

    protected virtual void Update()
    {
        if (isScaling)
        {
            scaleTimer += Time.deltaTime / scaleTime;
        }
    }
}
