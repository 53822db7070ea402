// Stand-in for the DragonBones runtime (UnityArmatureComponent, Animation, AnimationState) — not DragonBones; a small replacement so the game's scripts run outside Unity. Every clip lasts 1 s.
using UnityEngine;

namespace DragonBones
{
    public class UnityArmatureComponent : MonoBehaviour
    {
        public int sortingOrder;
        // Private, so an Instantiated copy gets an animation of its own.
        readonly Animation m_Animation = new Animation();
        public Animation animation => m_Animation;
        void Update() => m_Animation.Advance(Time.deltaTime);
    }

    public class Animation
    {
        AnimationState current;
        public string lastAnimationName => current?.name;

        // playTimes 0 or less loops; otherwise the clip plays that many times and stops at its end.
        public AnimationState Play(string animationName, int playTimes = -1)
        {
            current = new AnimationState(animationName, playTimes);
            return current;
        }

        // The state of the clip playing under that name, or null.
        public AnimationState GetState(string animationName) => current != null && current.name == animationName ? current : null;

        internal void Advance(float dt) => current?.Advance(dt);
    }

    public class AnimationState
    {
        public readonly string name;
        public readonly float totalTime = 1f;
        readonly int playTimes;
        float elapsed;
        internal AnimationState(string name, int playTimes) { this.name = name; this.playTimes = playTimes; }

        // Time within the current loop; held at totalTime once the last play has ended.
        public float currentTime => playTimes > 0 && elapsed >= totalTime * playTimes ? totalTime : elapsed % totalTime;

        internal void Advance(float dt)
        {
            elapsed += dt;
            if (playTimes > 0) elapsed = Mathf.Min(elapsed, totalTime * playTimes);
            else elapsed %= totalTime;
        }
    }
}
