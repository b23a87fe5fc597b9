public static class KMGlobalVar {

    public enum IAPPluginType {
        Default,
        ChinaMM
    }

    /// <summary>
    /// The store plug-in in use: the China Mobile MM one, which the SKUs in IAPController and
    /// KMChinamobileIAPListener serve.
    /// </summary>
    public static IAPPluginType iapPluginType = IAPPluginType.ChinaMM;
}
