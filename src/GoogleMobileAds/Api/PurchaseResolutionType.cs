namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Class Purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Class Failure.
        /// </summary>
        Failure,

        /// <summary>
        /// Class Success.
        /// </summary>
        Success,

        /// <summary>
        /// Class Cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Class Invalid product.
        /// </summary>
        InvalidProduct
    }
}
