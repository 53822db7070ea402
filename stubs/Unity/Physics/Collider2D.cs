// Stand-in for Unity's UnityEngine.Collider2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // Every collider is an axis-aligned box: LocalSize and offset scaled by the transform's lossy scale, no rotation.
    public class Collider2D : Behaviour
    {
        static int nextId;
        internal readonly int id = ++nextId;
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 LocalSize => Vector2.one;

        internal void GetBox(out Vector2 min, out Vector2 max)
        {
            Vector3 p = transform.position, s = transform.lossyScale;
            Vector2 size = LocalSize;
            var c = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            var h = new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2);
            min = c - h; max = c + h;
        }

        // The body this collider moves with: on its own object or the nearest parent.
        internal Rigidbody2D attachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }
}
