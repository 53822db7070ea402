// Stand-in for Unity's UnityEngine.Collision2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // What OnCollisionEnter2D receives: the other side of the contact.
    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;

        internal Collision2D(Collider2D other)
        {
            collider = other;
            var rb = other.attachedBody;
            gameObject = rb != null ? rb.gameObject : other.gameObject;
        }
    }
}
