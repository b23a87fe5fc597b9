/*
 * Fills a UITable with one achievement row per AchievementCtrl target and refreshes each row's
 * button from the stored done and claimed flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalAchieveCtrl : MonoBehaviour {
	
	public UIAchievement 	achPre;
	public LabelInGroup 	grpCopperPre;
	public LabelInGroup 	grpGoldPre;
	public LabelInGroup 	grpEXPPre;
	public UITable 			tblAchievement;
	
	public static LocalAchieveCtrl 		self;
	
	protected List<UIAchievement> 		achsList = new List<UIAchievement>();


	void Awake () 
	{
		self = this;
	}
	
	public void Init ()
	{
		AchievementParam[] achsArr = AchievementCtrl.GetAchTarget;
		
		// Rows are built only on the first call; later calls only refresh buttons, so targets
		// added afterwards get no row. Index i must line up across achsArr, achsList and the
		// isDone and isGot arrays.
		if (achsList.Count == 0) 
		{
			for (int i = 0; i < achsArr.Length; i++) 
			{
				AchievementParam ap = achsArr[i];
				UIAchievement ach = KMTools.AddChild<UIAchievement>(tblAchievement.gameObject, achPre, true, false);
				ach.Init(ap);
				
				if (ap.copper > 0) ach.AddAward(grpCopperPre, ap.copper);
				if (ap.gold > 0) ach.AddAward(grpGoldPre, ap.gold);
				if (ap.EXP > 0) ach.AddAward(grpEXPPre, ap.EXP);
				
				ach.ChangeDesc( ap.desc );
				
				ach.RefreshButton( 
					AchievementCtrl.GetAchState.isDone[ i ], 
					AchievementCtrl.GetAchState.isGot[ i ]
				);
				
				achsList.Add(ach);
			}
		} 
		else 
		{
			for (int i = 0; i < achsList.Count; i++)
			{
				achsList[i].RefreshButton( 
					AchievementCtrl.GetAchState.isDone[ i ], 
					AchievementCtrl.GetAchState.isGot[ i ]
				);
			}
		}
		
		// Asks the table to lay out its rows again after adding or refreshing them.
		tblAchievement.repositionNow = true;
		
	}
}
