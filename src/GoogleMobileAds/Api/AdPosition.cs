namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad position defines the position on the screen where the <see cref="GoogleMobileAds.Api.BannerView"/>
    /// ad is displayed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad is anchored to the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The ad is anchored to the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The ad is anchored to the upper left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The ad is anchored to the upper right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The ad is anchored to the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The ad is anchored to the bottom right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// The ad is centered on the screen.
        /// </summary>
        Center
    }
}
