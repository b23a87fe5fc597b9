// Stand-in for the Unity engine's Rigidbody (UnityEngine), for running the game's scripts without Unity.
// The body slides on the ground with its velocity, which friction wears away.
namespace UnityEngine {
    public class Rigidbody : Component {
        // Share of the speed lost per second to ground friction.
        const float friction = 5f;

        public Vector3 velocity;
        public bool freezeRotation;

        // Pushes the body away from explosionPosition, weaker with distance, nothing beyond the radius.
        // The force is a change of velocity (ForceMode.VelocityChange).
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode) {
            Vector3 dir = transform.position - explosionPosition;
            float dist = dir.magnitude;
            if (explosionRadius > 0 && dist > explosionRadius) return;
            float f = explosionRadius > 0 ? explosionForce * (1 - dist / explosionRadius) : explosionForce;
            velocity += dir.normalized * f;
        }

        internal void Move(float dt) {
            transform.position += new Vector3(velocity.x, 0, velocity.z) * dt;
            velocity = velocity * System.Math.Max(0f, 1 - friction * dt);
        }
    }
}
