// Stand-in for Unity's UnityEngine.Physics2D (not the engine; a small replacement so the game's scripts run outside Unity).
using System.Collections.Generic;

namespace UnityEngine
{
    // Plain 2D physics over axis-aligned boxes: gravity, landing on static solids and stopping at their sides and
    // undersides (a one-way platform only lands), overlap queries, trigger enter/stay/exit and collision enter messages.
    public static class Physics2D
    {
        const float Gravity = -9.81f, Eps = 1e-3f;

        struct Contact { public Collider2D a, b; public bool trigger; }
        static Dictionary<(int, int), Contact> contacts = new Dictionary<(int, int), Contact>();

        /// <summary>
        /// The angle argument is ignored here, so the box is never rotated, unlike Unity's
        /// OverlapBox, which turns it by that angle.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            Vector2 min = point - size / 2, max = point + size / 2;
            foreach (var c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.GetBox(out var cmin, out var cmax);
                if (Touch(min, max, cmin, cmax)) return c;
            }
            return null;
        }

        internal static void ResetState() { contacts.Clear(); }

        internal static void Step(float dt)
        {
            var colls = Live();
            var bodies = colls.ConvertAll(c => c.attachedBody);
            // Bodies are stopped only by colliders that have no body, so two Rigidbody2D objects
            // pass through each other here, whereas Unity pushes them apart.
            foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>()) Move(rb, dt, colls, bodies);

            var now = new Dictionary<(int, int), Contact>();
            var boxes = new (Vector2 min, Vector2 max, Rigidbody2D rb)[colls.Count];
            for (int i = 0; i < colls.Count; i++) { colls[i].GetBox(out var mn, out var mx); boxes[i] = (mn, mx, bodies[i]); }
            for (int i = 0; i < colls.Count; i++)
                for (int j = i + 1; j < colls.Count; j++)
                {
                    Collider2D a = colls[i], b = colls[j];
                    var ra = boxes[i].rb; var rbb = boxes[j].rb;
                    if (a.gameObject == b.gameObject || (ra == null && rbb == null) || (ra != null && ra == rbb)) continue;
                    if (!Touch(boxes[i].min, boxes[i].max, boxes[j].min, boxes[j].max)) continue;
                    if (a.id > b.id) (a, b) = (b, a);
                    now[(a.id, b.id)] = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                }

            var old = contacts;
            contacts = now;
            foreach (var kv in old)
                if (kv.Value.trigger && (!now.TryGetValue(kv.Key, out var n) || !n.trigger)) Send(kv.Value, "OnTriggerExit2D");
            // For solid contacts only OnCollisionEnter2D is sent; OnCollisionStay2D and
            // OnCollisionExit2D never are, unlike Unity, which sends both.
            foreach (var kv in now)
            {
                bool had = old.TryGetValue(kv.Key, out var o) && o.trigger == kv.Value.trigger;
                if (kv.Value.trigger) Send(kv.Value, had ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                else if (!had) SendCollision(kv.Value);
            }
        }

        // Gravity, then velocity; a falling body whose solid box crosses the top of a static solid box stops on it (and rubs on it);
        // one that would cross a side or the underside stops at it, its velocity into it 0, unless the solid has a PlatformEffector2D.
        static void Move(Rigidbody2D rb, float dt, List<Collider2D> colls, List<Rigidbody2D> bodies)
        {
            rb.velocity.y += Gravity * rb.gravityScale * dt;
            Vector2 d = rb.velocity * dt;
            float lift = 0; bool landed = false, falling = rb.velocity.y <= 0;
            for (int i = 0; i < colls.Count; i++)
            {
                var own = colls[i];
                if (own.isTrigger || bodies[i] != rb) continue;
                own.GetBox(out var mn, out var mx);
                float bottom = mn.y + d.y;
                for (int j = 0; j < colls.Count; j++)
                {
                    var s = colls[j];
                    if (s.isTrigger || bodies[j] != null) continue;
                    s.GetBox(out var smn, out var smx);
                    if (falling && mn.y >= smx.y - Eps && bottom <= smx.y && mn.x + d.x < smx.x && mx.x + d.x > smn.x && smx.y - bottom > lift)
                    { lift = smx.y - bottom; landed = true; }
                    if (s.GetComponent<PlatformEffector2D>() != null) continue;
                    if (mn.y < smx.y - Eps && mx.y > smn.y + Eps)
                    {
                        if (mx.x <= smn.x + Eps && mx.x + d.x > smn.x) { d.x = smn.x - mx.x; rb.velocity.x = 0; }
                        if (mn.x >= smx.x - Eps && mn.x + d.x < smx.x) { d.x = smx.x - mn.x; rb.velocity.x = 0; }
                    }
                    else if (mx.y <= smn.y + Eps && mx.y + d.y > smn.y && mn.x + d.x < smx.x && mx.x + d.x > smn.x)
                    { d.y = smn.y - mx.y; rb.velocity.y = 0; }
                }
            }
            if (landed)
            {
                rb.velocity.y = 0;
                // friction of the default physics material (0.4): a body standing on a solid slows along it
                float f = 0.4f * -Gravity * rb.gravityScale * dt;
                rb.velocity.x = Mathf.Abs(rb.velocity.x) <= f ? 0 : rb.velocity.x - System.Math.Sign(rb.velocity.x) * f;
            }
            Vector3 p = rb.transform.position;
            rb.transform.position = new Vector3(p.x + d.x, p.y + d.y + lift, p.z);
        }

        static List<Collider2D> Live()
        {
            var list = new List<Collider2D>();
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
                if (c != null && c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
            return list;
        }

        static bool Touch(Vector2 amin, Vector2 amax, Vector2 bmin, Vector2 bmax) =>
            amin.x <= bmax.x + Eps && bmin.x <= amax.x + Eps && amin.y <= bmax.y + Eps && bmin.y <= amax.y + Eps;

        static bool Alive(Collider2D c) => c != null && c.gameObject.activeInHierarchy;

        static void Send(Contact c, string msg)
        {
            if (Alive(c.a)) c.a.gameObject.SendMessageToScripts(msg, c.b);
            if (Alive(c.b)) c.b.gameObject.SendMessageToScripts(msg, c.a);
        }

        static void SendCollision(Contact c)
        {
            if (Alive(c.a) && c.b != null) c.a.gameObject.SendMessageToScripts("OnCollisionEnter2D", new Collision2D(c.b));
            if (Alive(c.b) && c.a != null) c.b.gameObject.SendMessageToScripts("OnCollisionEnter2D", new Collision2D(c.a));
        }
    }
}
