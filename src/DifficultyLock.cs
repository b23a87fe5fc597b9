/*
 * Keeps a difficulty button locked and disabled while the button set as previous has a score of 0
 * on the selected level.
 */
using UnityEngine;

[RequireComponent(typeof(BtnDifficultySelect))]
public class DifficultyLock : MonoBehaviour
{
    public BtnDifficultySelect select;
    public BtnDifficultySelect previous;

	void Start ()
    {
        if (select == null)
        {
            select = this.GetComponent<BtnDifficultySelect>();
        }
	}

    public void LevelSelectedEvent()
    {
        // Does nothing until a level is selected. If previous is the Normal button, this one stays
        // locked while Normal's score is 0.
        if (LevelSelectCtrl.self == null||LevelSelectCtrl.self.level==null )
        {
            return;
        }

        if (previous.score == 0)
        {
            select.Lock();
            select.enabled = false;
        }
        else
        {
            select.enabled = true;

            select.UnLock();
        }
    }
}
