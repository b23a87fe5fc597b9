// Stand-in for the Unity engine's NavMeshAgent (UnityEngine), for running the game's scripts without Unity.
// Walks straight over the ground toward its destination.
namespace UnityEngine {
    public class NavMeshAgent : Behaviour {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 dest;
        bool hasDest;
        bool stopped;

        public Vector3 destination {
            get { return hasDest ? dest : transform.position; }
            set {
                dest = value;
                hasDest = true;
            }
        }

        public void Stop() {
            stopped = true;
        }

        public void Resume() {
            stopped = false;
        }

        // One frame's walk, facing the way it goes, until within stoppingDistance.
        internal void Move(float dt) {
            if (stopped || !hasDest) return;
            Vector3 pos = transform.position;
            Vector3 d = dest - pos;
            d.y = 0;
            float dist = d.magnitude;
            if (dist <= stoppingDistance || dist < 1e-4f) return;
            transform.position = pos + d * (System.Math.Min(speed * dt, dist) / dist);
            transform.rotation = Quaternion.LookRotation(d);
        }
    }
}
