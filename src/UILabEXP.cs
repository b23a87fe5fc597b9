/*
 * Caches the sibling UILabel on first use; UpdateEXP sets its text when MenuCtrl reports EXP.
 */
using UnityEngine;

public class UILabEXP : MonoBehaviour {

    UILabel mTxt;
    UILabel txt
    {
        get
        {
            if (mTxt == null)
                mTxt = GetComponent<UILabel>();
            return mTxt;
        }
    }
    public void UpdateEXP(string text)
    {
        txt.text = text;
    }

}
