using UnityEngine;

/// <summary>
/// A shot that hurts every body of its target layers within radius each time ColliderEvent runs;
/// the subclass's Init repeats ColliderEvent every repeatRate seconds and stops it after
/// canInvokeTime with CancelInvokeColliderEvent. A hit does not end it.
/// </summary>
public class ProRangeAndInvokeRepeating : Projectile {

    public float repeatRate = 0.2f;

    public float canInvokeTime = 1f;

    // Moves like any shot, but hits only on the repeating invoke, not every frame.
    void Update() {
        if (isInit) {
            Move();
        }
    }

    protected override void ColliderEvent() {
        foreach (Collider c in Physics.OverlapSphere(transform.position, radius, targetLM)) {
            c.GetComponent<LifeBody>().UnderAttackByPro(this);
        }
    }

    protected void CancelInvokeColliderEvent() {
        CancelInvoke("ColliderEvent");
    }
}
