/*
 * Thin facade whose methods each forward to the AndroidAdController singleton, so callers reach
 * the native ad bridge through the single static adControllerInsta.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdController
{
	public static AdController adControllerInsta = new AdController();

	public void InitAd(enAdType adType, string appId, string adUnitId)
	{
		AndroidAdController.GetAdController().InitAd(adType, appId, adUnitId);
	}

	/// <summary>
	/// Interstitial requests go to the bridge's ShowInteractionAd.
	/// </summary>
	public void ShowInterstitialAd()
	{
		AndroidAdController.GetAdController().ShowInteractionAd();
	}

	public void ShowFullScreenAd()
	{
		AndroidAdController.GetAdController().ShowFullScreenAd();
	}

	public void ShowRewardBasedVideoAd(AdCallBack doUserReward, AdCallBack doNoUserReward, AdCallBack doNoRewardVedioAd)
	{
		AndroidAdController.GetAdController().ShowRewardVideoAd(doUserReward, doNoUserReward, doNoRewardVedioAd);
	}

	public void StopBanner()
	{
		AndroidAdController.GetAdController().StopBanner();
	}
}
