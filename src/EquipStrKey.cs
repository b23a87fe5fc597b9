/// <summary>
/// One key per equipment; the names are the strKey values in data/equip.
/// </summary>
public enum EquipStrKey {
    equip_weapon_01,
    equip_cloth_01,
    equip_boot_01,
    equip_necklace_01,
    equip_helmet_01,
    equip_ring_01
}
