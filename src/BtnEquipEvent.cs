/*
 * On click, switches PropsCtrl into equip mode by setting its shared storeOrEquip field.
 */
using UnityEngine;

/// <summary>
/// 切换到装备模式的按钮事件
/// </summary>
public class BtnEquipEvent : MonoBehaviour
{

	void OnClick ()
    {
        PropsCtrl.self.storeOrEquip = PropsCtrl.StoreOrEquip.equip;
	}
}
