/*
 * Shows or hides a tower icon's lock sprites and keeps the owning UITower's isUnlock flag in step.
 * That flag decides whether clicks reach UpgradeCtrl.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UILockTower : MonoBehaviour {

    public UITower parent;
    public List<UISprite> childs;

    void Start()
    {
        // Runs in edit mode too; if unset, finds the parent tower and the child sprites whose
        // object name contains "lock".
        if (parent == null) parent = KMTools.FindInParents<UITower>(gameObject);
        if (childs == null)
        {
            childs = new List<UISprite>();
            foreach (var uiSprite in GetComponentsInChildren<UISprite>())
            {
                if (uiSprite.gameObject.name.Contains("lock"))
                    childs.Add(uiSprite);
            }
        }
    }
    /// <summary>
    /// 解锁
    /// </summary>
    public void Unlock()
    {
        foreach (var item in childs)
        {
            item.enabled = false;
        }
        parent.isUnlock = true;
    }
    /// <summary>
    /// 锁住
    /// </summary>
    public void Lock()
    {
        foreach (var item in childs)
        {
            item.enabled = true;
        }
        parent.isUnlock = false;
    }
    /// <summary>
    /// 自动锁住或解锁
    /// </summary>
    public void AutoLock()
    {
        // Unlocks when any non-empty key in GM.unlockTowerStrKey equals this tower's key, and
        // locks otherwise.
        foreach(var item in GM.unlockTowerStrKey)
        {
            if(string.IsNullOrEmpty(item) == false)
            {
                if(item == parent.towerStrKey)
                {
                    Unlock();
                    return;
                }
            }
        }
        Lock();
    }

}
