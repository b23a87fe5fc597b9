/*
 * Writes tower cooldown, range, interval, attribute and attack type to labels, and returns its
 * GameObject so UpgradeCtrl can keep track of it.
 */
using UnityEngine;

public class DescDetailForTower : MonoBehaviour {

    public UILabel CD, ATKRange, ATKInterval, descAttribute, ATKType;


    public GameObject Refresh(StatTower s)
    {
        CD.text = s.coldTime + "s";
        ATKRange.text = s.ATKRange + "m";
        ATKInterval.text = s.ATKInterval + "s";
        descAttribute.text = s.descAttribute;
        ATKType.text = s.ATKType;

        return gameObject;
    }
}
