// Stand-in for Unity's UnityEngine.PlatformEffector2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // A one-way platform: Physics2D.Move stops a body only on its top, so bodies jump up and drop down through it.
    public class PlatformEffector2D : Behaviour { }
}
