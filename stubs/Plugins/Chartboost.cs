// Stand-in for the Chartboost SDK's Chartboost, for running the game's scripts without the service.
using UnityEngine;

public static class Chartboost {
    public static void showMoreApps() {
        Debug.Log("Chartboost: more apps");
    }
}
