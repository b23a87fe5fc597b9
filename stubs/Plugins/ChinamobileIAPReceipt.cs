// Stand-in for the China Mobile MM billing plug-in's ChinamobileIAPReceipt, for running the game's scripts without the store.
public class ChinamobileIAPReceipt {
    public string sku;
    public string purchaseTime;
    public string orderId;
    public string purchaseToken;
    public string purchaseState;
    public string packageName;
    public string originalJson;
    public string developerPayload;
}
