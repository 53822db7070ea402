// Stand-in for Unity's UnityEngine.BoxCollider2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 LocalSize => size;
    }
}
