using UnityEngine;

/// <summary>
/// A burn: every frequency seconds the body loses atk HP (as a heavy hit: no DEF, no stagger)
/// until time seconds have passed. A new burn on a burning body renews it with its own values.
/// </summary>
public class AttributeFire : MonoBehaviour {

    protected LifeBody body;

    protected int atk;

    protected float frequency;

    protected float endTime;

    protected float nextTime;

    public void Init(float time, int atk, float frequency) {
        body = GetComponent<LifeBody>();
        nextTime = Time.time + frequency;
        Append(time, atk, frequency);
    }

    public void Append(float time, int atk, float frequency) {
        endTime = Time.time + time;
        this.atk = atk;
        this.frequency = frequency;
    }

    void Update() {
        if (body.state == CharState.Death) {
            Destroy(this);
            return;
        }
        if (Time.time >= nextTime && nextTime <= endTime) {
            body.HighUnderAttack(atk);
            nextTime += frequency;
        }
        if (Time.time >= endTime) {
            Destroy(this);
        }
    }
}
