// Stand-in for Unity's UnityEngine.Events (UnityAction, UnityEvent) — not the engine; a small replacement so the game's scripts run outside Unity.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        // listeners wired in the inspector: kept with the object, so Instantiate copies them onto the clone
        [SerializeField] internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.RemoveAll(c => c == call);
        public void RemoveAllListeners() => calls.Clear();
        // Runs a snapshot, so listeners may add or remove listeners while it runs.
        public void Invoke()
        {
            foreach (var p in persistentCalls.ToArray()) p.Invoke();
            foreach (var c in calls.ToArray()) c();
        }
    }

    // A listener set in the inspector: the target object and the name of its method.
    public class PersistentCall
    {
        public Object target;
        public string methodName;

        internal void Invoke()
        {
            if (target == null) return;
            target.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(target, null);
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.RemoveAll(c => c == call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEditor.Events
{
    // Stand-in for the editor's UnityEventTools: wires a listener as the inspector does (copied with the prefab).
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.persistentCalls.Add(new UnityEngine.Events.PersistentCall { target = (UnityEngine.Object)call.Target, methodName = call.Method.Name });
        }
    }
}
