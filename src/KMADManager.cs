using UnityEngine;

public static class KMADManager {

    /// <summary>
    /// Records that the ads are removed (IAPController reads "isRemoveAd").
    /// </summary>
    public static void RemoveAD() {
        PlayerPrefs.SetInt("isRemoveAd", 1);
    }
}
