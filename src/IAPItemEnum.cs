/// <summary>
/// Eight values 0 to 7, so casting IAPChinaMobilMMItem by number mismatches: its FewSkillPoints (3)
/// becomes LotsOfGems.
/// </summary>
public enum IAPItemEnum {
    FewGems,
    SomeGems,
    MoreGems,
    LotsOfGems,
    FewSkillPoints,
    SomeSkillPoints,
    MoreSkillPoints,
    LotsOfSkillPoints
}
