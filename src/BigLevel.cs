/*
 * Sets the lock state of each level button when the menu starts, records the newest unlocked level
 * in GM, counts the levels cleared on hard into the achievement totals, and then refreshes several
 * achievements by number.
 */
using UnityEngine;

public class BigLevel : MonoBehaviour
{
    public void Init()
    {
        AchievementCtrl.InitByMenuStart();


        // isUnlockAll stays true only while every earlier level has an Easy score. Once it turns
        // false, each later level is locked.
        isUnlockAll = true;
        smallLevel[0].Unlock();
        GM.newestLevelOfUnlockLevel = smallLevel[0].levelName;
        GM.newestLevelIndex = 1;
        // i runs from 1 to Length, so index i-1 is the level being checked and index i is the
        // level it unlocks. The i != Length guards skip the slot after the last level. Example
        // with three levels where only the first has an Easy score: i=1 unlocks level 2, i=2 locks
        // level 3 and clears isUnlockAll, and newestLevelIndex ends at 2.
        for(int i=1;i<=smallLevel.Length;i++)
        {
            if (isUnlockAll)
            {
                GM.newestLevelOfUnlockLevel = smallLevel[i - 1].levelName;
                GM.newestLevelIndex = i;
            }

            if (!isUnlockAll)
            {
                //只要一关没过，其后关卡都用锁标识
                if (i != smallLevel.Length)
                    smallLevel[i].Lock();
                continue;
            }
            //在上一关容易难度过而映射到
            if (GM.GetLevelScore(smallLevel[i-1].levelName, Difficulty.Easy.ToString()) != 0)
            {
                if (i != smallLevel.Length)
                    smallLevel[i].Unlock();
            }
            else
            {
                isUnlockAll = false;
                if (i != smallLevel.Length)
                    smallLevel[i].Lock();
            }
            

        }

        // This runs after the loop because Unlock and Lock set IsDoneHard. A locked level never
        // counts.
        foreach (var lev in smallLevel)
        {
            if (lev.IsDoneHard)
            {
                AchievementCtrl.curAch.hardLevels++;
            }
        }

        AchievementCtrl.curAch.levels = GM.newestLevelIndex;
        AchievementCtrl.RefreshAch(3);
        AchievementCtrl.RefreshAch(7);
        AchievementCtrl.RefreshAch(19);
        AchievementCtrl.RefreshAch(20);
        AchievementCtrl.RefreshAch(21);

    }

    public bool isUnlockAll;

    public BtnLevelSelect[] smallLevel;

    /// <summary>
    /// Writes a score of 100 for every difficulty of every level through GM's current level and
    /// difficulty, except Hard on the last level.
    /// </summary>
    public void KMDebug()
    {
        for (int i = 0; i < smallLevel.Length; i++)
        {
            GM.difficulty = Difficulty.Easy;
            GM.currentLevelName = smallLevel[i].levelName;
            GM.SaveLevelScore(100);

            GM.difficulty = Difficulty.Normal;
            GM.SaveLevelScore(100);

            GM.difficulty = Difficulty.Hard;
            if (i != smallLevel.Length - 1)
                GM.SaveLevelScore(100);
        }
    }
    
}
