/// <summary>
/// The four ad kinds that the ad controllers' InitAd takes.
/// </summary>
public enum enAdType
{
	Banner,
	Interstitial,
	Rewarded,
	FullScreenAd
}
