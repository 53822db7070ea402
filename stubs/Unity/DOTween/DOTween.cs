// Stand-in for DOTween (DG.Tweening) — not DOTween; a small replacement so the game's scripts run outside Unity. Only DOMove, linear, on scaled time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        readonly Transform target;
        readonly Vector3 from, to;
        readonly float duration;
        float elapsed;
        internal Tweener(Transform target, Vector3 to, float duration) { this.target = target; from = target.position; this.to = to; this.duration = duration; }

        // Moves the target; false once the tween is done or its target is destroyed.
        internal bool Step(float dt)
        {
            if (target == null) return false;
            elapsed += dt;
            float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
            target.position = Vector3.Lerp(from, to, t);
            return t < 1f;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new Tweener(target, endValue, duration);
            TweenRunner.Add(tween);
            return tween;
        }
    }

    // Hidden object that advances every tween once a frame.
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray()) if (!tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }
}
