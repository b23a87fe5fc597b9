/*
 * On click, shows the character info through the assigned MenuChar, or does nothing when none is
 * set.
 */
using UnityEngine;

public class BtnCharInfo : MonoBehaviour
{
    public MenuChar menuChar;

    void OnClick()
    {
        if (menuChar != null)
            menuChar.DisplayCharInfo();
    }
}
