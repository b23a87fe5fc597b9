/// <summary>
/// Six values numbered 0 to 5 in declaration order, Weapon first and Ring last.
/// </summary>
public enum EquipType {
    Weapon,
    Cloth,
    Boot,
    Necklace,
    Helmet,
    Ring
}
