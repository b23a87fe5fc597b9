using UnityEngine;

/// <summary>
/// Broken armour: the body's DEF is lowered by rendArmor for time seconds. A new hit only renews
/// the time; the first hit's strength is kept.
/// </summary>
public class AttributeRendArmor : MonoBehaviour {

    protected LifeBody body;

    protected int rendArmor;

    protected float endTime;

    public void Init(float time, int rendArmor) {
        body = GetComponent<LifeBody>();
        this.rendArmor = rendArmor;
        body.baseStat.DEF -= rendArmor;
        Append(time);
    }

    public void Append(float time) {
        endTime = Time.time + time;
    }

    void Update() {
        if (Time.time >= endTime) {
            body.baseStat.DEF += rendArmor;
            Destroy(this);
        }
    }
}
