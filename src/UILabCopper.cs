/*
 * Caches the sibling UILabel on first use; UpdateCopper sets its text when MenuCtrl reports copper
 * changes.
 */
using UnityEngine;

public class UILabCopper : MonoBehaviour {

    UILabel mTxt;
    UILabel txt
    {
        get
        {
            if(mTxt == null)
                mTxt = GetComponent<UILabel>();
            return mTxt;
        }
    }
    public void UpdateCopper(string text)
    {
        txt.text = text;
    }

}
