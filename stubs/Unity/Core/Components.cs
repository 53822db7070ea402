// Stand-in for Unity's rendering, animation and audio components (not the engine; a small replacement so the game's scripts run outside Unity): they keep their state, nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The active object tagged "MainCamera".
        public static Camera main => StandIn.objects.Where(g => g.Live && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }
    public class Canvas : Behaviour { }
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
        public Color color = Color.white;
        public bool enabled = true;
    }
    public class Animator : Behaviour
    {
        internal string state;
        public void Play(string stateName) => state = stateName;
    }
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() => isPlaying = true;
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
        public void Stop() => isPlaying = false;
    }
}
