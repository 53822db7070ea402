/*
 * Drives a circular guide mask through the material's _Slider value. The radius is that of the
 * circle enclosing the target rectangle. The scaled overload starts at a multiple of that radius
 * and lerps back to it in Update.
 */
using UnityEngine;

public class CircleGuide : GuideBase {
    // 半径大小
    private float r;

    private float scaleR;

    // 初始化指引
    public override void Guide(Canvas canvas, RectTransform target, TranslateType translateType = TranslateType.Direct,
        float moveTime = 1.0f) {
        base.Guide(canvas, target, translateType, moveTime);

        var w = (targetCorners[3].x - targetCorners[0].x) / 2;
        var h = (targetCorners[1].y - targetCorners[0].y) / 2;

        // Taking the diagonal half-length puts the circle through the target's corners, so
        // half-width 30 and half-height 40 give r = 50.
        r = Mathf.Sqrt(w * w + h * h);

        material.SetFloat("_Slider", r);
    }

    
    public override void Guide(Canvas canvas, RectTransform target, float scale ,float time, TranslateType translateType = TranslateType.Direct,
        float moveTime = 1.0f) {
        Guide(canvas, target, translateType, moveTime);

        // For example, scale 2 with r = 50 starts the mask at radius 100.
        scaleR = r * scale;

        material.SetFloat("_Slider", scaleR);
        
        scaleTime = time;
        isScaling = true;
        scaleTimer = 0;
    }
    protected override void Update() {
        // 处理坐标移动
        base.Update();
        // 处理Mask大小的变化
        if (isScaling) {
            // Mathf.Lerp clamps scaleTimer to 0..1, so once it reaches 1 the mask stays at radius
            // r.
            material.SetFloat("_Slider", Mathf.Lerp(scaleR, r, scaleTimer));
        }
    }
}
