// Stand-in for Unity's UnityEngine.LayerMask (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // Bit n set = layer n included.
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }
}
