/*
 * Shows MP regained per second: MPRecover over MPCycleTime, rounded to two decimals.
 */
using UnityEngine;

public class DescDetailForChar : MonoBehaviour {

    public UILabel MPR;


    public void Start()
    {
        StatChar sc = GM.getStatChar;
        MPR.text = KMTools.RoundToDecimal(sc.MPRecover / sc.MPCycleTime,2) + "/s";
    }
}
