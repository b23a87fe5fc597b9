/*
 * A level button on the map. A click reports it to LevelSelectCtrl, and BigLevel calls Unlock or
 * Lock on it. Unlock shows one, two or three stars according to how far the Easy, Normal, Hard
 * chain of nonzero scores reaches, and records whether Hard was cleared.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BtnLevelSelect : MonoBehaviour {

    #region property
    public StatLevel stat
    {
        get { return GM.GetStatLevel(levelName); }
    }

    /// <summary>
    /// This is only meaningful after Unlock or Lock has run, since both reset it first.
    /// </summary>
    public bool IsDoneHard { get { return isDoneHard; } }
    #endregion

    public UISprite sprite;

    public UISprite starsSpr;

    protected const string star1 = "map_star_1";

    protected const string star2 = "map_star_2";

    protected const string star3 = "map_star_3";

    protected bool isDoneHard = false;

    #region click level
    void Start()
    {
        // Falls back to the first UISprite on this object or its children when none was assigned.
        if (sprite == null)
        {
            sprite = this.GetComponentInChildren<UISprite>();
        }
        
    }

    void OnClick()
    {
        LevelSelectCtrl.self.BtnLevel(this);
    }
    #endregion

    public string sceneName = "GameScene01";

    public string levelName = "InitLevel_1_1";

    public void Unlock()
    {
        isDoneHard = false;
        this.collider.enabled = true;
        sprite.enabled = true;
        // The stars are nested, so a Hard score without a Normal score still gives one star and
        // leaves isDoneHard false. For example, Easy 80, Normal 0 and Hard 50 gives star1.
        if (GM.GetLevelScore(levelName, Difficulty.Easy.ToString()) != 0)
        {
            starsSpr.enabled = true;
            if (GM.GetLevelScore(levelName, Difficulty.Normal.ToString()) != 0)
            {
                if (GM.GetLevelScore(levelName, Difficulty.Hard.ToString()) != 0)
                {
                    starsSpr.spriteName = star3;
                    isDoneHard = true;
                }
                else
                {
                    starsSpr.spriteName = star2;
                }
            }
            else
            {
                starsSpr.spriteName = star1;
            }
        }
        else
        {
            starsSpr.enabled = false;
        }
    }

    public void Lock()
    {
        isDoneHard = false;
        this.collider.enabled = false;
        // Hiding the sprite and stars and disabling the collider leaves a locked level
        // unclickable.
        sprite.enabled = false;
        starsSpr.enabled = false;
    }
}
