namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A type that process in app purchases. Implementations of <c>ICustomInAppPurchaseProcessor</c> need
    /// to be thread-safe.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process the specified purchase. This may be invoked on a separate thread from your
        /// application.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
