/// <summary>
/// One save slot, stored as encrypted JSON. bagProps/PropLevelOrCount and existingTower/towerLevel
/// are parallel arrays; an empty key marks a free entry.
/// </summary>
[System.Serializable]
public class PlayerData {
    public string device;
    public int charLevel = 1;
    public int playerCopper;
    public int playerGold;
    public int playerPoint;

    public string[] bagProps = new string[20];
    public int[] PropLevelOrCount = new int[20];

    // Room for every tower there is.
    public string[] existingTower = new string[System.Enum.GetNames(typeof(StrKeyForTower)).Length];
    public int[] towerLevel = new int[System.Enum.GetNames(typeof(StrKeyForTower)).Length];

    public string equippedWeapon;
    public int equippedWeaponLevel;
    public string equippedArmor;
    public int equippedArmorLevel;
    public string equippedHelmet;
    public int equippedHelmetLevel;
    public string equippedBoots;
    public int equippedBootsLevel;
    public string equippedNecklace;
    public int equippedNecklaceLevel;
    public string equippedRing;
    public int equippedRingLevel;
}
