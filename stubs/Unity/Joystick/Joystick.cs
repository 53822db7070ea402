// Stand-in for the Joystick Pack base class Joystick — not the asset; a small replacement so the game's scripts run outside Unity.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    // The stick's ring; its world position is its centre in screen pixels, its radius sizeDelta / 2.
    public RectTransform background;
    Vector2 input = Vector2.zero;

    public float Horizontal => input.x;
    public float Vertical => input.y;

    protected virtual void Start() { }

    public virtual void OnPointerDown(PointerEventData eventData) => OnDrag(eventData);

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2f;
        Vector2 offset = eventData.position - (Vector2)background.position;
        Vector2 raw = new Vector2(offset.x / radius.x, offset.y / radius.y);
        HandleInput(raw.magnitude, raw.normalized, radius, null);
    }

    public virtual void OnPointerUp(PointerEventData eventData) => input = Vector2.zero;

    // Input is clamped to length 1.
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
        => input = normalised * Mathf.Min(magnitude, 1f);

    // The background anchoredPosition that puts its centre at this screen point.
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        Transform parent = background.parent;
        if (parent == null) return screenPosition;
        Vector2 local = screenPosition - (Vector2)parent.position;
        Vector3 scale = parent.lossyScale;
        return new Vector2(local.x / scale.x, local.y / scale.y);
    }
}
