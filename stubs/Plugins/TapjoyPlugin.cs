// Stand-in for the Tapjoy offer-wall plug-in's TapjoyPlugin, for running the game's scripts without the service.
using UnityEngine;

public static class TapjoyPlugin {
    // No offers are ever completed here: the balance grows only when a test awards points.
    static int balance;

    public static int QueryTapPoints() {
        return balance;
    }

    public static void SpendTapPoints(int points) {
        balance -= points;
    }

    public static void ShowOffers() {
        Debug.Log("Tapjoy: offer wall");
    }

    // Test hook: credits points as a completed offer would.
    public static void AwardTapPoints(int points) {
        balance += points;
    }
}
