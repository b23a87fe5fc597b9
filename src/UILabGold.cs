/*
 * Caches the sibling UILabel on first use; UpdateGold sets its text when MenuCtrl reports gold
 * changes.
 */
using UnityEngine;

public class UILabGold : MonoBehaviour {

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
    public void UpdateGold(string text)
    {
        txt.text = text;
    }
}
