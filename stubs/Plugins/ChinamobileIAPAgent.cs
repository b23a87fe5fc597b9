// Stand-in for the China Mobile MM billing plug-in's ChinamobileIAPAgent, for running the game's scripts without the store.
public class ChinamobileIAPAgent {
    // The store would raise these; here ChinamobileIAP.Purchase raises OnPurchaseFailed, and only a test
    // raises the others (a completed purchase included) through the Raise methods below.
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

    public static void RaiseBillingSupported(bool supported, string response) {
        if (OnBillingSupported != null) OnBillingSupported(supported, response);
    }

    public static void RaiseSubscriptionSupported(bool supported, string response) {
        if (OnSubscriptionSupported != null) OnSubscriptionSupported(supported, response);
    }

    public static void RaiseItemDataReady() {
        if (OnItemDataReady != null) OnItemDataReady();
    }

    public static void RaiseItemDataFailed(string err) {
        if (OnItemDataFailed != null) OnItemDataFailed(err);
    }

    public static void RaiseOwnedItemReported(string sku) {
        if (OnOwnedItemReported != null) OnOwnedItemReported(sku);
    }

    public static void RaisePurchaseCompleted(ChinamobileIAPReceipt receipt) {
        if (OnPurchaseCompleted != null) OnPurchaseCompleted(receipt);
    }

    public static void RaisePurchaseFailed(string sku, string err) {
        if (OnPurchaseFailed != null) OnPurchaseFailed(sku, err);
    }

    public static void RaisePurchaseCancelled(string sku) {
        if (OnPurchaseCancelled != null) OnPurchaseCancelled(sku);
    }

    public static void RaiseItemAlreadyOwned(string sku) {
        if (OnItemAlreadyOwned != null) OnItemAlreadyOwned(sku);
    }

    public static void RaisePurchaseCancelledByStore(string sku) {
        if (OnPurchaseCancelledByStore != null) OnPurchaseCancelledByStore(sku);
    }

    public static void RaiseItemUnsubscribed(string sku) {
        if (OnItemUnsubscribed != null) OnItemUnsubscribed(sku);
    }

    public static void RaiseFailedToUnsubscribeItem(string sku, string err) {
        if (OnFailedToUnsubscribeItem != null) OnFailedToUnsubscribeItem(sku, err);
    }

    public static void RaiseReceiptPosted(string response) {
        if (OnReceiptPosted != null) OnReceiptPosted(response);
    }

    public static void RaiseFailedToPostReceipt(string err) {
        if (OnFailedToPostReceipt != null) OnFailedToPostReceipt(err);
    }
}
