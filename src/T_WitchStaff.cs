/*
 * A tower that produces potion objects rather than projectiles, holding at most maxCount of them
 * in a list. UpdateState creates one whenever the attack timer allows and the list is not full,
 * and RemovePotion takes a potion back out to free a slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_WitchStaff : Tower {

    public Transform firePoint2;

    public PotionFormWitchStaff potionMPPre;

    public PotionFormWitchStaff potionHPPre;
    //最大个数
    public int maxCount = 2;
    //药瓶池
    protected List<PotionFormWitchStaff> potions = new List<PotionFormWitchStaff>();

    protected override void UpdateState() {
        if (state == CharState.Death)
            return;
        //药瓶池里小于最大个数，生成瓶子
        if (IsATKTime() && potions.Count < maxCount) {
            Attack();
            paramTime = Time.time;
        }
    }
    /// <summary>
    /// 生成药瓶&&追加进池
    /// </summary>
    protected override void Attack() {
        PotionFormWitchStaff p;
        // The spawn point depends only on the current count: an empty list uses firePoint, and any
        // other count uses firePoint2.
        if (potions.Count == 0)
            p = KMTools.AddChild<PotionFormWitchStaff>(firePoint.gameObject, RandomPotionPre(), false, true, false);
        else
            p = KMTools.AddChild<PotionFormWitchStaff>(firePoint2.gameObject, RandomPotionPre(), false, true, false);
        p.Init(this);
        potions.Add(p);
    }
    protected PotionFormWitchStaff RandomPotionPre() {
        PotionFormWitchStaff p;
        // OddsByInt(50) picks between the HP and MP prefab.
        if (KMTools.OddsByInt(50))
            p = potionHPPre;
        else
            p = potionMPPre;
        return p;
    }

    public void RemovePotion(PotionFormWitchStaff p) {
        if (potions.Contains(p))
            potions.Remove(p);
    }
}
