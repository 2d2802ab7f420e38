namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Class Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Class Custom template.
        /// </summary>
        CustomTemplate
    }
}
