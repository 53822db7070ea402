using UnityEngine;

/// <summary>
/// UI跟随物体
/// </summary>
public class UIFollow : MonoBehaviour
{
    public RectTransform recTransform;
}
