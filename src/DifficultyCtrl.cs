/*
 * Holds the difficulty picked in the menu behind a static instance. Awake registers it, each
 * enable resets it to Easy, and difficulty buttons overwrite it when clicked.
 */
using UnityEngine;

/// <summary>
/// 难度选择控制类
/// </summary>
public class DifficultyCtrl : MonoBehaviour
{
    public static DifficultyCtrl self;

    public Difficulty current;

	void Awake ()
    {
        self = this;
        
	}

    void OnEnable()
    {

        this.current = Difficulty.Easy;
    }

    public void BtnDifficultySelect(BtnDifficultySelect btn)
    {
        this.current = btn.difficulty;
    }
	
}
