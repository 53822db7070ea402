// Stand-in for Unity's UnityEngine.GameObject (not the engine; a small replacement so the game's scripts run outside Unity).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, isAsset, keep;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
            : this(name, components.Any(t => typeof(RectTransform).IsAssignableFrom(t)) ? new RectTransform() : new Transform())
        {
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(string name, Transform t)
        {
            this.name = name;
            transform = t;
            Attach(t);
            StandIn.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour m) StandIn.scripts.Add(m);
        }
        internal void ReplaceTransform(Transform t)
        {
            var old = transform;
            t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
            components[components.IndexOf(old)] = t;
            t.go = this;
            transform = t;
            t.parentT = old.parentT;
            if (t.parentT != null) t.parentT.kids[t.parentT.kids.IndexOf(old)] = t;
            t.kids.AddRange(old.kids);
            foreach (var k in t.kids) k.parentT = t;
            old.destroyed = true;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
        // In the scene, active and alive: the objects that get messages.
        internal bool Live => !destroyed && !isAsset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (destroyed || active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) StandIn.Activation(this, value);
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var r = new List<T>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                r.AddRange(g.components.OfType<T>());
                foreach (var k in g.transform.kids) Walk(k.gameObject);
            }
            Walk(this);
            return r.ToArray();
        }
        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (var t = transform; t != null; t = t.parentT)
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components) if (c is T r) return r;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour m && Live) StandIn.Wake(m);
            return c;
        }

        public bool CompareTag(string t) => tag == t;

        // By name, or by path "a/b" (a leading '/' means a root object); active scene objects only.
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            foreach (var go in StandIn.objects)
            {
                if (!go.Live || go.name != parts[parts.Length - 1]) continue;
                var t = go.transform;
                int i = parts.Length - 2;
                for (; i >= 0 && parts[i] != ""; i--) { t = t.parentT; if (t == null || t.name != parts[i]) break; }
                if (i >= 0 && parts[i] != "") continue;
                if (rooted && t.parentT != null) continue;
                return go;
            }
            return null;
        }
        /// <summary>
        /// A tag that matches no active object, defined or not, gives null in this stub, unlike
        /// Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) => StandIn.objects.FirstOrDefault(g => g.Live && g.tag == tag);

        // Physics messages (OnTriggerEnter2D ...): to every script of this object that has the method.
        internal void SendMessageToScripts(string method, object arg)
        {
            if (!Live) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) StandIn.Call(m, method, arg, true);
        }
    }
}
