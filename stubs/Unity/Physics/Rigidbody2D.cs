// Stand-in for Unity's UnityEngine.Rigidbody2D (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    // Moved by Physics2D.Step: gravity, velocity, landing on static solid boxes, stopping at their sides.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;

        // One fixed step's worth of force: velocity += force / mass * fixedDeltaTime.
        public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }
}
