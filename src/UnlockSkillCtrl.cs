/*
 * Singleton that has each tower lock re-check itself when MenuCtrl.Init calls UnlockTower; if
 * lockTowers is unset, Start collects the locks from child objects.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UnlockSkillCtrl : MonoBehaviour {

    public UILockTower[] lockTowers;

    public static UnlockSkillCtrl self;

    void Awake()
    {
        self = this;
    }

    void Start()
    {
        if (lockTowers == null)
        {
            lockTowers = GetComponentsInChildren<UILockTower>();
        }
    }
    /// <summary>
    /// 解锁塔
    /// </summary>
    public void UnlockTower()
    {
        foreach(var item in lockTowers)
        {
            item.AutoLock();
        }
    }

}
