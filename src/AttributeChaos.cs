using UnityEngine;

/// <summary>
/// Confusion: for time seconds the body takes its own side for its targets (its targetLM becomes
/// its own layer), so it seeks out, hits and shoots its fellows. Its own targets come back at the
/// end. A new confusion renews the time.
/// </summary>
public class AttributeChaos : MonoBehaviour {

    protected LifeBody body;

    protected int targetLM;

    protected float endTime;

    public void Init(float time) {
        body = GetComponent<LifeBody>();
        targetLM = body.targetLM;
        body.targetLM = 1 << gameObject.layer;
        Append(time);
    }

    public void Append(float time) {
        endTime = Time.time + time;
    }

    void Update() {
        if (Time.time >= endTime) {
            body.targetLM = targetLM;
            Destroy(this);
        }
    }
}
