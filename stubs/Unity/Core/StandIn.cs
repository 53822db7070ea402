// Stand-in for the Unity engine's player loop (not the engine; a small replacement so the game's scripts run outside Unity).
// StandIn is the stand-in-only API the host and tests drive: frames, scenes, assets, key presses, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour who, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static double time, realTime;
        static double fixedAccum;
        internal static int frame;
        static bool keyPressed;
        static string dataPath;

        public static bool QuitRequested { get; internal set; }
        public static string PersistentDataPath
        {
            get
            {
                dataPath ??= Path.Combine(Path.GetTempPath(), "unity-standin-data");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; PlayerPrefs.Forget(); }
        }

        public static void Tick(float dt = 0.02f)
        {
            frame++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            realTime += dt;
            Time.time = (float)time;
            Input.anyKeyDown = keyPressed;
            keyPressed = false;

            for (int pass = 0; pass < 10; pass++)
            {
                var pending = scripts.Where(m => m.awoken && !m.started && m.isActiveAndEnabled).ToList();
                if (pending.Count == 0) break;
                foreach (var m in pending) if (!m.started && m.isActiveAndEnabled) { m.started = true; Call(m, "Start"); }
            }

            fixedAccum += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // Unlike Unity, which caps each frame's time at Time.maximumDeltaTime, this loop has
            // no limit on the number of steps: Tick(1f) with fixedDeltaTime 0.02 runs FixedUpdate
            // and Physics2D.Step 50 times in one frame.
            while (fixedAccum >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                // During FixedUpdate, Time.time still holds the frame's time, already advanced by
                // the whole frame. Unity returns Time.fixedTime there.
                Each("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameDelta;

            Each("Update");
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (!Alive(c.owner)) { c.done = true; continue; }
                if (c.frame != frame && Ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.Where(i => i.at <= time + 1e-6).ToList())
            {
                invokes.Remove(inv);
                if (!inv.who.destroyed && !inv.who.go.isAsset) Call(inv.who, inv.method);
            }
            Each("LateUpdate");

            for (int pass = 0; pass < 10; pass++)
            {
                var due = destroys.Where(d => d.at <= time + 1e-6).ToList();
                if (due.Count == 0) break;
                foreach (var d in due) { destroys.Remove(d); DestroyNow(d.obj); }
            }
            objects.RemoveAll(g => g.destroyed || g.isAsset);
            scripts.RemoveAll(m => m.destroyed || m.go.isAsset);
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Tick(dt);
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static bool HasScene(string name) => scenes.ContainsKey(name);
        // A registered GameObject (and whatever is later parented under it) is a prefab: out of the scene, no messages.
        // Register it before adding its scripts, so their Awake does not run on the prefab.
        public static void RegisterAsset(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject g) MarkAsset(g);
        }
        public static void PressAnyKey() => keyPressed = true;

        public static void Reset()
        {
            foreach (var g in objects.ToArray())
                if (!g.destroyed && !g.isAsset && g.transform.parent == null) DestroyNow(g);
            objects.Clear(); scripts.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            scenes.Clear(); assets.Clear(); Resources.placeholders.Clear();
            time = realTime = fixedAccum = 0;
            frame = 0;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1;
            keyPressed = Input.anyKeyDown = false;
            QuitRequested = false;
            PlayerPrefs.Forget();
            Physics2D.ResetState();
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered."); return; }
            foreach (var g in objects.ToArray())
                if (!g.destroyed && !g.isAsset && g.transform.parent == null && !g.keep) DestroyNow(g);
            // The old scene is destroyed and the new one is built inside this call. Unity's
            // SceneManager.LoadScene finishes loading in the next frame.
            build();
        }

        internal static void MarkAsset(GameObject g)
        {
            g.isAsset = true;
            foreach (var k in g.transform.kids) MarkAsset(k.gameObject);
        }

        static bool Alive(MonoBehaviour m) => !m.destroyed && m.go.Live;

        static void Each(string message)
        {
            foreach (var m in scripts.ToArray()) if (m.started && m.isActiveAndEnabled) Call(m, message);
        }

        // Awake (once) then OnEnable, for a script that has just become live.
        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            if (m.on && !m.destroyed && m.go.Live) Enable(m, true);
        }
        internal static void Enable(MonoBehaviour m, bool on)
        {
            if (m.enabledState == on) return;
            m.enabledState = on;
            Call(m, on ? "OnEnable" : "OnDisable");
        }

        // The objects of g's hierarchy whose activeInHierarchy just changed: Awake/OnEnable or OnDisable (and their coroutines stop).
        internal static void Activation(GameObject g, bool on)
        {
            if (g.isAsset || g.destroyed) return;
            var kids = g.transform.kids.ToArray();
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed)
                {
                    if (on) Wake(m);
                    else { Enable(m, false); m.StopAllCoroutines(); }
                }
            foreach (var k in kids) if (k.gameObject.active && k.parentT == g.transform) Activation(k.gameObject, on);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var k in g.transform.kids.ToArray()) DestroyNow(k.gameObject);
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour m && !m.destroyed)
                    {
                        Enable(m, false);
                        if (m.awoken) Call(m, "OnDestroy");
                    }
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parentT?.kids.Remove(g.transform);
                g.destroyed = true;
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    Enable(m, false);
                    if (m.awoken) Call(m, "OnDestroy");
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        // ---- coroutines ----
        static bool Ready(Coroutine c) => c.wait switch
        {
            WaitForSeconds _ => time >= c.until - 1e-6,
            WaitForSecondsRealtime _ => realTime >= c.until - 1e-6,
            Coroutine n => n.done,
            _ => true,
        };

        internal static void Advance(Coroutine c)
        {
            c.frame = frame;
            try
            {
                while (c.stack.Count > 0 && !c.done)
                {
                    var e = c.stack.Peek();
                    if (!e.MoveNext()) { c.stack.Pop(); continue; }
                    var y = e.Current;
                    if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                    c.wait = y;
                    if (y is WaitForSeconds w) c.until = time + w.seconds;
                    else if (y is WaitForSecondsRealtime r) c.until = realTime + r.seconds;
                    return;
                }
            }
            catch (Exception ex) { Debug.LogError("Exception in a coroutine of " + c.owner.GetType().Name + ": " + ex); }
            c.done = true;
        }

        // ---- messages, found by reflection whatever their access ----
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out var mi)) return mi;
            for (var t = type; mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && !x.IsGenericMethod && x.GetParameters().Length <= (withArg ? 1 : 0)).ToList();
                mi = found.FirstOrDefault(x => x.GetParameters().Length == 1) ?? found.FirstOrDefault();
            }
            return methods[(type, name, withArg)] = mi;
        }

        internal static void Call(MonoBehaviour m, string name, object arg = null, bool withArg = false)
        {
            var mi = FindMethod(m.GetType(), name, withArg);
            if (mi == null) return;
            try
            {
                var r = mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null);
                // Any message whose method returns an IEnumerator starts a coroutine here, Update
                // included. Unity allows this only for Start and some event messages, and reports
                // an error for an Update coroutine.
                if (r is IEnumerator e) m.StartCoroutine(e);
            }
            catch (Exception ex) { Debug.LogError("Exception in " + m.GetType().Name + "." + name + ": " + ((ex as TargetInvocationException)?.InnerException ?? ex)); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
    }
}
