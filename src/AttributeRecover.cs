using UnityEngine;

/// <summary>
/// A heal over time: every second for three seconds the body gets back recover HP, never above
/// its maxHP.
/// </summary>
public class AttributeRecover : MonoBehaviour {

    protected const float time = 3f;

    protected const float frequency = 1f;

    protected LifeBody body;

    protected int recover;

    protected float endTime;

    protected float nextTime;

    public void Init(int recover) {
        body = GetComponent<LifeBody>();
        this.recover = recover;
        nextTime = Time.time + frequency;
        endTime = Time.time + time;
    }

    void Update() {
        if (body.state == CharState.Death) {
            Destroy(this);
            return;
        }
        if (Time.time >= nextTime && nextTime <= endTime) {
            body.baseStat.HP = Mathf.Min(body.baseStat.HP + recover, body.baseStat.maxHP);
            nextTime += frequency;
        }
        if (Time.time >= endTime) {
            Destroy(this);
        }
    }
}
