// Stand-in for Unity's UnityEngine.CircleCollider2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // Treated as the square around the circle.
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 LocalSize => new Vector2(2 * radius, 2 * radius);
    }
}
