/*
 * Starts the selected level: copies the chosen difficulty and the level name into GM, then loads
 * the level's scene. Nothing happens if no level is selected.
 */
using UnityEngine;

public class BtnGoToScene : MonoBehaviour
{

	void OnClick ()
    {
        BtnLevelSelect level = LevelSelectCtrl.self.level;
        if (level != null)
        {
            GM.difficulty = DifficultyCtrl.self.current;
            GM.currentLevelName = level.levelName;
            GM.GoToScene(level.sceneName);
        }
    }
}
