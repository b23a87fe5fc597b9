using UnityEngine;

/// <summary>
/// A stun: the body stands still (Static, its agent stopped) for time seconds, then goes back to
/// Idle. A new stun renews the time.
/// </summary>
public class AttributeVertigo : MonoBehaviour {

    protected LifeBody body;

    protected NavMeshAgent nav;

    protected float endTime;

    public void Init(float time) {
        body = GetComponent<LifeBody>();
        nav = GetComponent<NavMeshAgent>();
        Append(time);
    }

    public void Append(float time) {
        endTime = Time.time + time;
    }

    void Update() {
        if (body.state == CharState.Death) {
            Destroy(this);
            return;
        }
        if (Time.time >= endTime) {
            if (body.state == CharState.Static) {
                body.state = CharState.Idle;
            }
            Destroy(this);
            return;
        }
        // Set each frame: the body's own state logic would let it go.
        body.state = CharState.Static;
        nav.Stop();
    }
}
