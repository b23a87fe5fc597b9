/*
 * Forwards the click to the assigned MenuTowerCamera's BtnUpgradeTower.
 */
using UnityEngine;

public class BtnUpgradeTower : MonoBehaviour
{

    public MenuTowerCamera ctrl;
    void OnClick()
    {
        ctrl.BtnUpgradeTower();
    }
}
