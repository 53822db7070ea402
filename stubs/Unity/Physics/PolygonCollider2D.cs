// Stand-in for Unity's UnityEngine.PolygonCollider2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // Treated as a box of the given size (the polygon's bounds).
    public class PolygonCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 LocalSize => size;
    }
}
