/*
 * After each frame's updates, moves a UI rect to this object's screen position.
 */
using UnityEngine;

/// <summary>
/// UI跟随物体
/// </summary>
public class UIFollow : MonoBehaviour
{
    public RectTransform recTransform;

    void LateUpdate()
    {
        recTransform.position = Camera.main.WorldToScreenPoint(transform.position);
    }
}
