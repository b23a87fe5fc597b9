/*
 * Fills a dialog with a head sprite, a name and a message looked up as a localization key, then
 * re-runs any child UIScaleToWidget to fit the text.
 */
using UnityEngine;

public class UIMessage : MonoBehaviour {

    public UILabel charName;
    public UISprite charHead;
    public UILabel message;

    public void ChangeHead(string spriteName)
    {
        charHead.spriteName = spriteName;
        // Each head change also sets the head's local z to -0.1.
        Vector3 v = charHead.transform.localPosition;
        v.z = -0.1f;
        charHead.transform.localPosition = v;
    }

    public void ChangeName(string name)
    {
        charName.text = name;
    }

    public void ChangeMessage(string text)
    {
        message.text = Localization.instance.Get(text);
        var scaler = GetComponentInChildren<UIScaleToWidget>();
        if (scaler != null)
        {
            scaler.Init();
        }
    }
}
