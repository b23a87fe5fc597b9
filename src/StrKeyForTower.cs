/// <summary>
/// One key per tower; the names are the strKey values in data/tower.
/// </summary>
public enum StrKeyForTower {
    T0101_CrossBow,
    T0102_Bola,
    T0103_Ice,
    T0104_Telsa,
    T0105_FireDragon,
    T0106_Mortar,
    T0107_PowederKag,
    T0108_ToyHouse,
    T0109_WitchStaff,
    T0110_Denfence,
    T0111_Quicken,
    T0112_Vertigo,
    T0113_Recover,
    T0114_ChaosKag
}
