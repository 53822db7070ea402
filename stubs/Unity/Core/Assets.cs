// Stand-in for Unity's asset types and Resources (not the engine; a small replacement so the game's scripts run outside Unity).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : default;
    }
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            return o;
        }
    }

    // Load: an asset the host registered; else <output>/Resources/<path>.txt as a TextAsset; else, for a GameObject,
    // Sprite or AudioClip, a blank placeholder named after the path (missing art); else null.
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        static Object Load(string path, Type type)
        {
            if (StandIn.assets.TryGetValue(path, out var a) && Object.Alive(a))
            {
                if (type.IsInstanceOfType(a)) return a;
                if (a is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
                return null;
            }
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            if (type == typeof(Object)) type = typeof(GameObject);
            if (type != typeof(GameObject) && type != typeof(Sprite) && type != typeof(AudioClip)) return null;
            // A path with no asset still yields a placeholder here for GameObject, Sprite or
            // AudioClip, and repeated loads of one path and type give the same object, while
            // Unity's Resources.Load returns null for a missing asset.
            if (placeholders.TryGetValue((path, type), out var p) && Object.Alive(p)) return p;
            var n = Path.GetFileName(path);
            if (type == typeof(GameObject)) { var go = new GameObject(n); StandIn.MarkAsset(go); p = go; }
            else { p = (Object)Activator.CreateInstance(type); p.name = n; }
            return placeholders[(path, type)] = p;
        }
    }
}
