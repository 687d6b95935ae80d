// Stand-in for the game engine's 2D physics (not the real engine): no physics engine. Rigidbody2D
// integrates its own velocity once per frame; colliders never touch by themselves, so the host
// delivers contacts with SendMessage("OnTriggerEnter2D", collider) or ("OnCollisionEnter2D", collision).
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        private Vector2 force;
        private float torque;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }

        // Forces add up until the next fixed step.

        public void AddRelativeForce(Vector2 relativeForce) { force += (Vector2)(transform.rotation * (Vector3)relativeForce); }

        public void AddTorque(float torque) { this.torque += torque; }

        // One fixed step of every active body: mass and inertia 1, angular velocity in degrees.
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity += body.force * dt;
                body.angularVelocity += body.torque * dt * 57.29578f;
                body.force = Vector2.zero;
                body.torque = 0f;
                Transform t = body.transform;
                t.position += (Vector3)(body.velocity * dt);
                t.rotation = Quaternion.Euler(0f, 0f, body.angularVelocity * dt) * t.rotation;
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    // Built by the host to pass to OnCollisionEnter2D.
    public class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get { return null; } }
    }

    public static class Physics2D
    {
        // Nothing is ever hit: there is no physics world.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }
    }

    public sealed class AreaEffector2D : Behaviour
    {
        public float forceMagnitude { get; set; }
    }

    public sealed class PointEffector2D : Behaviour
    {
        public float forceMagnitude { get; set; }
    }
}
