namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier for this in app purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finish this in app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
