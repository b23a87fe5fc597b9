using UnityEngine;

/// <summary>
/// A speed-up: the body's speedScale (attack, walk and animation speed) is raised by quicken for
/// time seconds. A new speed-up renews it with its own values.
/// </summary>
public class AttributeQuicken : MonoBehaviour {

    protected LifeBody body;

    protected float quicken;

    protected float endTime;

    public void Init(float time, float quicken) {
        body = GetComponent<LifeBody>();
        Append(time, quicken);
    }

    public void Append(float time, float quicken) {
        endTime = Time.time + time;
        body.baseStat.speedScale += quicken - this.quicken;
        this.quicken = quicken;
    }

    void Update() {
        if (Time.time >= endTime) {
            body.baseStat.speedScale -= quicken;
            Destroy(this);
        }
    }
}
