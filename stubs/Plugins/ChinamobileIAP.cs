// Stand-in for the China Mobile MM billing plug-in's ChinamobileIAP, for running the game's scripts without the store.
using UnityEngine;

public class ChinamobileIAP {
    static ChinamobileIAP mInstance;

    public static ChinamobileIAP Instance() {
        if (mInstance == null) mInstance = new ChinamobileIAP();
        return mInstance;
    }

    // There is no store to pay at: every purchase fails.
    public void Purchase(string sku) {
        Debug.Log("ChinamobileIAP: purchase of " + sku + " not paid");
        ChinamobileIAPAgent.RaisePurchaseFailed(sku, "billing is not available");
    }
}
