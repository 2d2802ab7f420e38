namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the gender of a user for ad targeting. Best practice is to set a value
    /// only when this value is known (not from defaults).
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The user's gender is not specified. Explicitly setting unknown will bypass any defaults
        /// and pass unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The user's gender is male. 
        /// </summary>
        Male = 1,

        /// <summary>
        /// The user's gender is female. 
        /// </summary>
        Female = 2,
    }
}
