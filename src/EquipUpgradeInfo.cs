/*
 * A stat row in the upgrade table, holding labels for the value before and after the upgrade.
 */
using UnityEngine;

public class EquipUpgradeInfo : MonoBehaviour
{
    public UILabel labPrevious, labAfter;
}
