/*
 * Shows the difficulty step for a chosen level button, displaying its level name and resetting
 * difficulty to Easy.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class LevelSelectCtrl : MonoBehaviour
{
	[System.NonSerialized]
	public BtnLevelSelect 	level;
	
	public static LevelSelectCtrl self;
	public GameObject 		panelDifficulty;
	public UILabel 			txtLevel;
	public UIButtonTween 	tweenEvent;
	public DifficultyLock[] lockLevels;
	public GameObject[] hideObjs;
	public UICheckbox startCheckBox;

	void Awake () 
	{
		self = this;
	}
	
	void OnEnable ()
	{
		// Cleared whenever the panel is enabled, so no earlier choice carries over.
		level = null;
	}
	
	public void BtnLevel (BtnLevelSelect s)
	{
		level = s;
        tweenEvent.Play(true);
		// Keeps the text starting two characters after the last "l": "level_1_2" gives "1_2",
		// which is shown as "1-2".
		string realLevelName		= s.levelName.Substring(s.levelName.LastIndexOf("l") + 2);
		txtLevel.text				= Regex.Replace(realLevelName, "_", "-");
		foreach (DifficultyLock lvl in lockLevels)
		{
			lvl.LevelSelectedEvent();
		}
		foreach (GameObject o in hideObjs)
		{
			o.SetActive(false);
		}
		startCheckBox.isChecked		= true;
		DifficultyCtrl.self.current = Difficulty.Easy;
	}
}
