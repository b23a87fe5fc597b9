/// <summary>
/// Per achievement (by index): 1 when done, 1 when its award was got; 0 otherwise.
/// </summary>
public class AchievementState {
    public int[] isDone;
    public int[] isGot;

    public AchievementState(int count) {
        isDone = new int[count];
        isGot = new int[count];
    }
}
