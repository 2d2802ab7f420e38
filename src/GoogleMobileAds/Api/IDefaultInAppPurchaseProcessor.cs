namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A type that processes configured in app purchases. Implementations of <c>IDefaultInAppPurchaseProcessor</c> need
    /// to be thread-safe.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process the specified result. This may be invoked on a separate thread from your
        /// application.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns true if the specified product is configured.
        /// </summary>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
