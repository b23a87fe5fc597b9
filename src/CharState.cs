/// <summary>
/// Six values, Idle through Death, numbered 0 to 5 in declaration order.
/// </summary>
public enum CharState {
    Idle,
    Move,
    Attack,
    UnderAttack,
    Static,
    Death
}
