/// <summary>
/// Banner ad sizes by name, from Banner through SmartBanner.
/// </summary>
public enum BannerSize{
	Banner,
	MediumRectangle,
	IABBanner,
	Leaderboard,
	SmartBanner
}
