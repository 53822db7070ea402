// Stand-in for Unity's UnityEngine.Object (not the engine; a small replacement so the game's scripts run outside Unity): names, Instantiate, deferred Destroy, Unity's null semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }

        internal static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o is null && destroyed);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, true, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, false, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, (position, rotation));

        public static void Destroy(Object obj, float t = 0) { if (Alive(obj)) StandIn.destroys.Add((obj, StandIn.time + t)); }
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // A child object here marks its whole root hierarchy as kept, while Unity only honours
            // DontDestroyOnLoad on a root object and logs a warning otherwise.
            if (go) go.transform.root.gameObject.keep = true;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var r = new List<T>();
            foreach (var go in StandIn.objects)
            {
                if (!go.Live) continue;
                if (go is T g) r.Add(g);
                foreach (var c in go.components) if (c is T t && !c.destroyed) r.Add(t);
            }
            return r.ToArray();
        }

        // ---- cloning (Instantiate) ----
        static Object Clone(Object original, Transform parent, bool hasParent, (Vector3 p, Quaternion r)? at)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (hasParent && !Alive(parent)) parent = null;
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                // Objects that are neither GameObjects nor components get a shallow copy here, so
                // lists and arrays stay shared with the original, while Unity's Instantiate copies
                // their serialized data.
                var o = (Object)original.MemberwiseClone();
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, map);
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
            root.name = src.name + "(Clone)";
            var t = root.transform;
            if (at != null)
            {
                t.Attach(parent);
                t.position = at.Value.p;
                // The rotation is set as local rotation even under a parent, while Unity applies
                // the given rotation in world space.
                t.localRotation = at.Value.r;
            }
            else if (parent != null) t.Attach(parent);
            else if (src.transform.parent != null) { t.localPosition = src.transform.position; t.localScale = src.transform.lossyScale; }
            if (root.Live) StandIn.Activation(root, true);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var st = src.transform;
            var t = st is RectTransform sr ? new RectTransform { sizeDelta = sr.sizeDelta } : new Transform();
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            var go = new GameObject(src.name, t) { tag = src.tag, layer = src.layer };
            go.active = src.activeSelf;
            map[src] = go; map[st] = t;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                map[c] = n;
            }
            foreach (var k in st.kids) if (!k.gameObject.destroyed) CloneTree(k.gameObject, map).transform.Attach(t);
            return go;
        }

        static readonly Assembly stubs = typeof(Object).Assembly;

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyDeclared(t, from, to, map, 0);
        }

        // Unity's serialization rule: public or [SerializeField] fields, not readonly, not [NonSerialized].
        static void CopyDeclared(Type t, object from, object to, Dictionary<object, object> map, int depth)
        {
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                if (CopyValue(f.GetValue(from), map, depth, out var v)) f.SetValue(to, v);
            }
        }

        // Deep copy as Unity's serializer does: engine objects inside the clone are remapped, other engine
        // objects are shared, lists/arrays and [Serializable] classes are copied, anything else is left alone.
        static bool CopyValue(object value, Dictionary<object, object> map, int depth, out object copy)
        {
            copy = value;
            if (value == null) return true;
            if (value is Object uo) { if (map.TryGetValue(uo, out var m)) copy = m; return true; }
            var vt = value.GetType();
            if (vt.IsValueType || value is string) return true;
            if (value is Delegate || depth > 8) return false;
            if (value is Array a)
            {
                var na = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (CopyValue(a.GetValue(i), map, depth + 1, out var e)) na.SetValue(e, i);
                copy = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)value) nl.Add(CopyValue(e, map, depth + 1, out var ce) ? ce : null);
                copy = nl;
                return true;
            }
            bool own = vt.Assembly == stubs;
            if (!own && !(vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(object).Assembly && !vt.Assembly.GetName().Name.StartsWith("System")))
                return false;
            var n = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
            for (var t = vt; t != null && t != typeof(object); t = t.BaseType) CopyDeclared(t, value, n, map, depth + 1);
            copy = n;
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The header text is dropped here, while Unity's HeaderAttribute stores it in its header
    /// field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
}
