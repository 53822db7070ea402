// Stand-in for Unity's UnityEngine.EventSystems pointer events — not the engine; a small replacement so the game's scripts run outside Unity.
namespace UnityEngine.EventSystems
{
    // The host builds one per touch or click; position is in screen pixels.
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
