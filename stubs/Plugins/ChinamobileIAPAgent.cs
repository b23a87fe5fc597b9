// Stand-in for the China Mobile MM billing plug-in's ChinamobileIAPAgent, for running the game's scripts without the store.
public class ChinamobileIAPAgent {
    // The store would raise these; here ChinamobileIAP.Purchase raises OnPurchaseFailed, and only a test
    // completes one, through RaisePurchaseCompleted.
    public static event System.Action<bool, string> OnBillingSupported;
    public static event System.Action<bool, string> OnSubscriptionSupported;
    public static event System.Action OnItemDataReady;
    public static event System.Action<string> OnItemDataFailed;
    public static event System.Action<string> OnOwnedItemReported;
    public static event System.Action<ChinamobileIAPReceipt> OnPurchaseCompleted;
    public static event System.Action<string, string> OnPurchaseFailed;
    public static event System.Action<string> OnPurchaseCancelled;
    public static event System.Action<string> OnItemAlreadyOwned;
    public static event System.Action<string> OnPurchaseCancelledByStore;
    public static event System.Action<string> OnItemUnsubscribed;
    public static event System.Action<string, string> OnFailedToUnsubscribeItem;
    public static event System.Action<string> OnReceiptPosted;
    public static event System.Action<string> OnFailedToPostReceipt;

    public static void RaisePurchaseCompleted(ChinamobileIAPReceipt receipt) {
        if (OnPurchaseCompleted != null) OnPurchaseCompleted(receipt);
    }

    public static void RaisePurchaseFailed(string sku, string err) {
        if (OnPurchaseFailed != null) OnPurchaseFailed(sku, err);
    }
}
