/*
 * Moves a guide mask's center, stored as the "_Center" vector of the Image's material, onto a
 * target UI rectangle. Guide reads the target's world corners, offsets them by the canvas position
 * and takes the midpoint of two opposite corners as the new center. Direct mode writes it at once;
 * otherwise Update lerps from the previous center over moveTime seconds. The scale overload runs
 * the move overload first, then starts a scale timer that Update advances for subclasses to read.
 * Awake must run before Guide, since both paths write through material.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新手指引遮罩基类
/// </summary>
public class GuideBase : MonoBehaviour
{
    protected Material material;

    /// <summary>
    /// 目标的四个角（左下、左上、右上、右下），画布坐标
    /// </summary>
    protected Vector3[] targetCorners = new Vector3[4];
    // 遮罩中心
    protected Vector3 center;

    // 移动
    private Vector3 startCenter;
    private float moveTime;
    private float moveTimer;
    private bool isMoving;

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
        // 世界坐标转为画布坐标
        for (int i = 0; i < targetCorners.Length; i++)
        {
            // Subtracting the canvas position leaves each corner relative to the canvas origin,
            // still in world units.
            targetCorners[i] -= canvas.transform.position;
        }
        // The animated path starts from wherever the mask was last sent; on the first call that is
        // the zero vector.
        startCenter = center;
        // Corners 0 and 2 are diagonal, so corners (-2,-1) and (4,3) give center (1,1).
        center = (targetCorners[0] + targetCorners[2]) / 2;
        if (translateType == TranslateType.Direct)
        {
            SetCenter(center);
        }
        else
        {
            this.moveTime = moveTime;
            moveTimer = 0;
            isMoving = true;
        }
    }

    /// <summary>
    /// 从 scale 倍大小在 time 秒内缩到目标大小
    /// </summary>
    public virtual void Guide(Canvas canvas, RectTransform target, float scale, float time,
        TranslateType translateType = TranslateType.Direct, float moveTime = 1.0f)
    {
        Guide(canvas, target, translateType, moveTime);
        scaleTime = time;
        scaleTimer = 0;
        isScaling = true;
    }

    private void SetCenter(Vector3 c)
    {
        material.SetVector("_Center", new Vector4(c.x, c.y, 0, 0));
    }

    protected virtual void Update()
    {
        if (isMoving)
        {
            // moveTimer is normalized progress: with moveTime 0.5 at 60 fps each frame adds about
            // 0.033, so the move ends after about 30 frames; Lerp clamps anything past 1 to the
            // target.
            moveTimer += Time.deltaTime / moveTime;
            SetCenter(Vector3.Lerp(startCenter, center, moveTimer));
            isMoving = moveTimer < 1;
        }
        if (isScaling)
        {
            scaleTimer += Time.deltaTime / scaleTime;
        }
    }
}
