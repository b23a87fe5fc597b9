/// <summary>
/// Six values 0 to 5, where FewSkillPoints is 3 while IAPItemEnum numbers it 4.
/// </summary>
public enum IAPChinaMobilMMItem {
    FewGems,
    SomeGems,
    LotsOfGems,
    FewSkillPoints,
    SomeSkillPoints,
    LotsOfSkillPoints
}
