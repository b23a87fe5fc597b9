/*
 * Singleton set in Awake; DisplayCashOut opens the panel UpgradeCtrl shows when EXP is short.
 */
using UnityEngine;

public class UIPopupCtrl : MonoBehaviour {

    public GameObject pnlCashOut;

    public static UIPopupCtrl self;

    void Awake()
    {
        self = this;
    }

    public void DisplayCashOut()
    {
        KMTools.SetActive(pnlCashOut, true);
    }

}
