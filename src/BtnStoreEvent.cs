/*
 * On click, switches PropsCtrl into store mode by setting its shared storeOrEquip field.
 */
using UnityEngine;

/// <summary>
/// 切换到商店模式的按钮事件
/// </summary>
public class BtnStoreEvent : MonoBehaviour
{

	void OnClick ()
    {
        PropsCtrl.self.storeOrEquip = PropsCtrl.StoreOrEquip.store;
	}
}
