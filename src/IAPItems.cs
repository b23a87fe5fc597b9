/*
 * Holds the full product identifiers as public static strings. Each is the prefix that
 * IAPController prepends to item names, followed by the item name, matching the cases
 * IAPController.PurchaseSucceed switches on.
 */
using UnityEngine;

public class IAPItems{

	public static string IAP_FewGold 		 	 = "com.prilabex.DungeonCrisis.FewGems";
	public static string IAP_SomeGold 		 	 = "com.prilabex.DungeonCrisis.SomeGems";
	public static string IAP_MoreGold 		 	 = "com.prilabex.DungeonCrisis.MoreGems";
	public static string IAP_LotsOfGold 		 = "com.prilabex.DungeonCrisis.LotsOfGems";
	public static string IAP_FewSkillPoints 	 = "com.prilabex.DungeonCrisis.FewSkillPoints";
	public static string IAP_SomeSkillPoints 	 = "com.prilabex.DungeonCrisis.SomeSkillPoints";
	public static string IAP_MoreSkillPoints 	 = "com.prilabex.DungeonCrisis.MoreSkillPoints";
	public static string IAP_LotsOfSkillPoints   = "com.prilabex.DungeonCrisis.LotsOfSkillPoints";
}
