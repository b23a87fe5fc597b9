/// <summary>
/// What a potion gives back to the hero.
/// </summary>
public enum PotionType {
    HP,
    MP
}
