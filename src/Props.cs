using UnityEngine;

/// <summary>
/// An item shown in a bag, store or equip slot. Equip and Goods extend it and keep their stats in
/// stat.
/// </summary>
public class Props : MonoBehaviour {
    public StatProps stat;
}
