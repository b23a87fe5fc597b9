using UnityEngine;

/// <summary>
/// A chill: the body's speedScale (walk, attack and animation speed) is lowered by the part
/// slowDown for time seconds, and with a chance of odds in 100 it is frozen still (Static) for
/// freezeTime. A new hit renews the chill with its own values and rolls for a freeze again.
/// </summary>
public class AttributeIce : MonoBehaviour {

    protected LifeBody body;

    protected NavMeshAgent nav;

    // The speedScale the chill took away, given back at the end.
    protected float slow;

    protected float endTime;

    protected float freezeEndTime;

    protected bool isFrozen;

    public void Init(float time, int odds, float freezeTime, float slowDown) {
        body = GetComponent<LifeBody>();
        nav = GetComponent<NavMeshAgent>();
        Append(time, odds, freezeTime, slowDown);
    }

    public void Append(float time, int odds, float freezeTime, float slowDown) {
        body.baseStat.speedScale += slow;
        slow = body.baseStat.speedScale * slowDown;
        body.baseStat.speedScale -= slow;
        if (KMTools.OddsByInt(odds)) {
            freezeEndTime = Mathf.Max(freezeEndTime, Time.time + freezeTime);
        }
        // The chill lasts at least as long as the freeze.
        endTime = Mathf.Max(Time.time + time, freezeEndTime);
    }

    void Update() {
        if (body.state == CharState.Death) {
            Destroy(this);
            return;
        }
        if (Time.time < freezeEndTime) {
            // Set each frame: the body's own state logic would let it go.
            isFrozen = true;
            body.state = CharState.Static;
            nav.Stop();
        } else if (isFrozen) {
            isFrozen = false;
            Thaw();
        }
        if (Time.time >= endTime) {
            body.baseStat.speedScale += slow;
            Destroy(this);
        }
    }

    void Thaw() {
        if (body.state == CharState.Static) {
            body.state = CharState.Idle;
        }
    }
}
