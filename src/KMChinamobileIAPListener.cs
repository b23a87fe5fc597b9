/*
 * Bridges ChinamobileIAPAgent's static events to the game. One persistent instance subscribes its
 * handlers while enabled, logs every event when _debug is set, and forwards only three outcomes to
 * IAPController. A completed purchase passes the receipt sku to PurchaseSucceedForCNMM, which
 * credits gems or experience, saves and shows the success dialog. A failed purchase shows the
 * failure dialog, and a store-side cancel hides the dialog panel; all other events, including a
 * user cancel, only log.
 */
using UnityEngine;

public class KMChinamobileIAPListener : MonoBehaviour {
    /// <summary>
    /// Gates every log line below; it does not affect which calls reach IAPController.
    /// </summary>
    private bool _debug = true;

    /// <summary>
    /// Static so it outlives this object. It is set once and never cleared in this class, so any
    /// later copy of the listener destroys itself.
    /// </summary>
    private static bool _instanceFound = false;
    void Awake ()
    {
        if (_instanceFound)
        {
            // Destroys the whole duplicate GameObject, leaving the first listener as the only
            // subscriber.
            Destroy(gameObject);
            return;
        }
        _instanceFound = true;
        // Keeps the listener alive across scene loads so purchase callbacks still arrive after a
        // level change.
        DontDestroyOnLoad(this);
        // Touches ChinamobileIAP.Instance() once at startup; IAPController later calls the same
        // accessor to make purchases.
        ChinamobileIAP.Instance();
    }

    /// <summary>
    /// Each += here has a matching -= in OnDisable. Keep the two lists in step, or a handler stays
    /// attached to a disabled listener, or is added twice when the listener is re-enabled.
    /// </summary>
    void OnEnable () {
        ChinamobileIAPAgent.OnBillingSupported += OnBillingSupported;
        ChinamobileIAPAgent.OnSubscriptionSupported += OnSubscriptionSupported;
        ChinamobileIAPAgent.OnItemDataReady += OnItemDataReady;
        ChinamobileIAPAgent.OnItemDataFailed += OnItemDataFailed;
        ChinamobileIAPAgent.OnOwnedItemReported += OnOwnedItemReported;
        ChinamobileIAPAgent.OnPurchaseCompleted += OnPurchaseCompleted;
        ChinamobileIAPAgent.OnPurchaseFailed += OnPurchaseFailed;
        ChinamobileIAPAgent.OnPurchaseCancelled += OnPurchaseCancelled;
        ChinamobileIAPAgent.OnItemAlreadyOwned += OnItemAlreadyOwned;
        ChinamobileIAPAgent.OnPurchaseCancelledByStore += OnPurchaseCancelledByStore;
        ChinamobileIAPAgent.OnItemUnsubscribed += OnItemUnsubscribed;
        ChinamobileIAPAgent.OnFailedToUnsubscribeItem += OnFailedToUnsubscribeItem;
        ChinamobileIAPAgent.OnReceiptPosted += OnReceiptPosted;
        ChinamobileIAPAgent.OnFailedToPostReceipt += OnFailedToPostReceipt;
    }

    void OnDisable () {
        ChinamobileIAPAgent.OnBillingSupported -= OnBillingSupported;
        ChinamobileIAPAgent.OnSubscriptionSupported -= OnSubscriptionSupported;
        ChinamobileIAPAgent.OnItemDataReady -= OnItemDataReady;
        ChinamobileIAPAgent.OnItemDataFailed -= OnItemDataFailed;
        ChinamobileIAPAgent.OnOwnedItemReported -= OnOwnedItemReported;
        ChinamobileIAPAgent.OnPurchaseCompleted -= OnPurchaseCompleted;
        ChinamobileIAPAgent.OnPurchaseFailed -= OnPurchaseFailed;
        ChinamobileIAPAgent.OnPurchaseCancelled -= OnPurchaseCancelled;
        ChinamobileIAPAgent.OnItemAlreadyOwned -= OnItemAlreadyOwned;
        ChinamobileIAPAgent.OnPurchaseCancelledByStore -= OnPurchaseCancelledByStore;
        ChinamobileIAPAgent.OnItemUnsubscribed -= OnItemUnsubscribed;
        ChinamobileIAPAgent.OnFailedToUnsubscribeItem -= OnFailedToUnsubscribeItem;
        ChinamobileIAPAgent.OnReceiptPosted -= OnReceiptPosted;
        ChinamobileIAPAgent.OnFailedToPostReceipt -= OnFailedToPostReceipt;
    }

    void OnBillingSupported (bool supported, string response)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnBillingSupported: supported -> " + supported + ", response -> " + response);
    }

    void OnSubscriptionSupported (bool supported, string response)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnSubscriptionSupported: supported -> " + supported + ", response -> " + response);
    }

    void OnItemDataReady ()
    {
        if (_debug)
            Debug.Log(GetType() + " - OnItemDataReady() Fired.");
    }

    void OnItemDataFailed (string err)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnItemDataFailed Fired. Err -> " + err);
    }

    void OnOwnedItemReported (string sku)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnOwnedItemReported(" + sku + ") Fired.");
    }

    void OnPurchaseCompleted (ChinamobileIAPReceipt receipt)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnPurchaseCompleted Fired. { \nsku -> " + receipt.sku + 
                ", \npurchaseTime -> " + receipt.purchaseTime + 
                ", \norderId -> " + receipt.orderId + 
                ", \npurchaseToken -> " + receipt.purchaseToken + 
                ", \npurchaseState -> " + receipt.purchaseState + 
                ", \npackageName -> " + receipt.packageName + 
                ", \noriginalJson -> " + receipt.originalJson + 
                ", \ndeveloperPayload -> " + receipt.developerPayload + " }");

        // Only the receipt's sku is used. An sku that PurchaseSucceedForCNMM does not match
        // credits nothing, but it still saves and shows the success dialog.
        IAPController.instance.PurchaseSucceedForCNMM(receipt.sku);
    }

    void OnPurchaseFailed (string sku, string err)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnPurchaseFailed Fired. sku -> " + sku + ", err -> " + err);

        // The sku and error are only logged; IAPController.PurchaseFailed takes no arguments and
        // shows dialog content 2.
        IAPController.instance.PurchaseFailed();
    }

    /// <summary>
    /// A user cancel only logs and leaves any IAP dialog as it is, unlike
    /// OnPurchaseCancelledByStore.
    /// </summary>
    void OnPurchaseCancelled (string sku)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnPurchaseCancelled Fired. sku -> " + sku);
    }

    void OnItemAlreadyOwned (string sku)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnItemAlreadyOwned(" + sku + ") Fired.");
    }

    void OnPurchaseCancelledByStore (string sku)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnPurchaseCancelledByStore: sku -> " + sku);

        // Hides the IAP dialog panel through PurchaseCancled.
        IAPController.instance.PurchaseCancled();
    }

    void OnItemUnsubscribed (string sku)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnItemUnsubscribed(" + sku + ") Fired.");
    }

    void OnFailedToUnsubscribeItem (string sku, string err)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnFailedToUnsubscribeItem Fired. sku -> " + sku + ", err -> " + err);
    }

    void OnReceiptPosted (string response)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnReceiptPosted Fired. Server Response: " + response);
    }

    void OnFailedToPostReceipt (string err)
    {
        if (_debug)
            Debug.Log(GetType() + " - OnFailedToPostReceipt Fired. Err: " + err);
    }
}
