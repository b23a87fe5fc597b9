using UnityEngine;

/// <summary>
/// A shot fired by a LifeBody at its target. It flies straight the way it was aimed, and the first
/// body of the shooter's target layers within radius takes the hit (with the shooter's stats as they
/// were when it fired); it is gone after the hit, or after destoryTime seconds. Tower shots change
/// how they move and hit.
/// </summary>
public class Projectile : MonoBehaviour {

    public LifeBody parent;

    protected LifeBody target;

    public StatBase baseStat;

    // The layers it hits: those the shooter attacks.
    public int targetLM;

    protected bool isInit;

    // Units per second.
    public float speed = 10f;

    public float radius = 0.5f;

    public float destoryTime = 3f;

    void Update() {
        if (isInit) {
            Move();
            ColliderEvent();
        }
    }

    /// <summary>
    /// Shots that need no target (a tower's field or ring) are given only their shooter.
    /// </summary>
    public virtual void Init(LifeBody parent, LifeBody t = null) {
        this.parent = parent;
        target = t;
        baseStat = parent.baseStat.Copy();
        targetLM = parent.targetLM;
        LookAtTarget(t.transform.position);
        isInit = true;
        Destroy(gameObject, destoryTime);
    }

    protected virtual void Move() {
        transform.position += transform.forward * (speed * Time.deltaTime);
    }

    protected virtual void ColliderEvent() {
        foreach (Collider c in Physics.OverlapSphere(transform.position, radius, targetLM)) {
            LifeBody lb = c.GetComponent<LifeBody>();
            // A confused shooter attacks its own side, so the shot must pass its shooter.
            if (lb != parent) {
                target = lb;
                SendMessageToTarget();
                return;
            }
        }
    }

    protected virtual void SendMessageToTarget() {
        target.UnderAttackByPro(this);
        Destroy(gameObject);
    }

    protected virtual void LookAtTarget(Vector3 pos) {
        transform.LookAt(pos);
    }

    /// <summary>
    /// Shows effectPre where the shot is for time seconds.
    /// </summary>
    protected void AddHitEffect(GameObject effectPre, float time) {
        GameObject go = (GameObject)Instantiate(effectPre, transform.position, Quaternion.identity);
        go.transform.parent = EffectCtrl.self;
        Destroy(go, time);
    }
}
