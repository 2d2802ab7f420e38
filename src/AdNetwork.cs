/// <summary>
/// Lists ad providers and formats by name, beginning with EMPTY.
/// </summary>
public enum AdNetwork{
	EMPTY,
	ADMOBINTERSTITIAL,
	ADMOBHOUSEINTERSTITIAL,
	UNITYADS,
	UNITYREWARDEDADS,
	ADCOLONY,
	SABLOINTERSTITIAL,
	APPLOVIN
}
