/*
 * A difficulty button that reports its Difficulty to DifficultyCtrl when clicked. Lock swaps in
 * the lock sprite and disables the collider, and UnLock restores the sprite captured in Start.
 */
using UnityEngine;

public class BtnDifficultySelect : MonoBehaviour
{
    #region property
    /// <summary>
    /// 当前难度分数
    /// </summary>
    public int score
    {
        // Reads the stored score of this difficulty for the level currently selected in
        // LevelSelectCtrl.
        get { return GM.GetLevelScore(LevelSelectCtrl.self.level.levelName, difficulty.ToString()); }
    }
    #endregion

    protected const string lockName = "dlg_check_lock";

    public UISprite commonSpr;

    protected string startSprName = string.Empty;

    public Difficulty difficulty = Difficulty.Easy;

	#region mono
	void Start ()
    {
        // This must run before any Lock call. A Lock before Start would make the lock sprite the
        // one UnLock restores.
        startSprName = commonSpr.spriteName;
	}

    void OnClick()
    {
        DifficultyCtrl.self.BtnDifficultySelect(this);
    }
	#endregion

    public void Lock()
    {
        commonSpr.spriteName = lockName;
        commonSpr.MakePixelPerfect();

        collider.enabled = false;
    }

    public void UnLock()
    {
        commonSpr.spriteName = startSprName;
        commonSpr.MakePixelPerfect();

        collider.enabled = true;
    }

}
