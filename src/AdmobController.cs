/*
 * Drives Google Mobile Ads banner, interstitial and rewarded video ads through one shared
 * instance. InitAd records the ad unit for a type and starts loading it. The interstitial is
 * rebuilt and reloaded each time it closes. The rewarded video reloads after it closes, or when a
 * show finds nothing loaded. A show call stores three callbacks, and the video event handlers
 * later pick among them using isVedioFinish: the rewarded event sets it before the closed event
 * checks it, and game time is paused while a video plays.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobController
{
	private InterstitialAd interstitialAd;

	private RewardBasedVideoAd rewardBasedVideoAd;

	private BannerView bannerView;

	/// <summary>
	/// One ad unit id per ad type, filled by InitAd and read by the load methods. A load for a type
	/// that was never initialised throws KeyNotFoundException.
	/// </summary>
	private Dictionary<enAdType, string> adUnitIds = new Dictionary<enAdType, string>();

	/// <summary>
	/// True once the current video has paid a reward; cleared when a video starts and read when it
	/// closes.
	/// </summary>
	private bool isVedioFinish;

	/// <summary>
	/// Callbacks from the last ShowRewardBasedVideoAd call, kept so the asynchronous video events
	/// can reach them.
	/// </summary>
	private AdCallBack doUserReward;

	private AdCallBack doNoUserReward;

	private AdCallBack doNoRewardVedioAd;

	private static AdmobController admobControllerInsta = new AdmobController();

	public static AdmobController GetAdController()
	{
		return admobControllerInsta;
	}

	private void LoadBannerAd()
	{
		// A smart banner at the bottom of the screen, loaded as soon as it is created.
		bannerView = new BannerView(adUnitIds[enAdType.Banner], AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	private void LoadinterstitialAd()
	{
		// A fresh InterstitialAd object is built for each load, so the handlers are attached to
		// every new one.
		interstitialAd = new InterstitialAd(adUnitIds[enAdType.Interstitial]);
		interstitialAd.OnAdFailedToLoad += HandlerOnInterstitialAdFailedToLoad;
		interstitialAd.OnAdOpening += HandlerOnInterstitialAdOpening;
		interstitialAd.OnAdLoaded += HandlerOnInterstitialAdLoaded;
		interstitialAd.OnAdClosed += HandlerOnInterstitialAdClosed;
		AdRequest request = new AdRequest.Builder().Build();
		interstitialAd.LoadAd(request);
	}

	private void LoadRewardBasedVideoAd()
	{
		AdRequest adRequest = new AdRequest.Builder().Build();
		// The rewarded video object is shared, so the unit id is passed with each request rather
		// than at construction.
		rewardBasedVideoAd.LoadAd(adRequest, adUnitIds[enAdType.Rewarded]);
	}

	/// <summary>
	/// Dictionary.Add throws ArgumentException if the same type is initialised twice, before any
	/// load or subscription runs, so handlers are never attached twice. FullScreenAd has no case
	/// here, so its id is only stored.
	/// </summary>
	public void InitAd(enAdType adType, string appId, string adUnitId)
	{
		adUnitIds.Add(adType, adUnitId);
		switch (adType)
		{
		case enAdType.Banner:
			LoadBannerAd();
			break;
		case enAdType.Interstitial:
			LoadinterstitialAd();
			break;
		case enAdType.Rewarded:
			// RewardBasedVideoAd.Instance is a shared object, so handlers are subscribed once here
			// rather than per load. admobControllerInsta is the same object as this singleton.
			rewardBasedVideoAd = RewardBasedVideoAd.Instance;
			rewardBasedVideoAd.OnAdLoaded += admobControllerInsta.HandlerOnRewardBasedVideoAdLoaded;
			rewardBasedVideoAd.OnAdFailedToLoad += admobControllerInsta.HandlerOnRewardBasedVideoAdFailedToLoad;
			rewardBasedVideoAd.OnAdOpening += admobControllerInsta.HandlerOnRewardBasedVideoAdOpening;
			rewardBasedVideoAd.OnAdStarted += admobControllerInsta.HandlerOnRewardBasedVideoAdStarted;
			rewardBasedVideoAd.OnAdClosed += admobControllerInsta.HandlerOnRewardBasedVideoAdClosed;
			rewardBasedVideoAd.OnAdRewarded += admobControllerInsta.HandlerOnRewardBasedVideoAdRewarded;
			rewardBasedVideoAd.OnAdLeavingApplication += admobControllerInsta.HandlerOnRewardBasedVideoAdLeavingApplication;
			rewardBasedVideoAd.OnAdCompleted += admobControllerInsta.HandlerOnRewardBasedVideoAdCompleted;
			LoadRewardBasedVideoAd();
			break;
		}
	}

	/// <summary>
	/// Requires InitAd for Interstitial first. When the ad has not finished loading, nothing is
	/// shown and only a log line is written.
	/// </summary>
	public void ShowInterstitialAd()
	{
		if (interstitialAd.IsLoaded())
		{
			interstitialAd.Show();
		}
		else
		{
			Debug.Log("没有可显示的广告");
		}
	}

	public void ShowRewardBasedVideoAd(AdCallBack doUserReward, AdCallBack doNoUserReward, AdCallBack doNoRewardVedioAd)
	{
		// Callbacks are stored before the ready check so the event handlers of this show see them.
		this.doUserReward = doUserReward;
		this.doNoUserReward = doNoUserReward;
		this.doNoRewardVedioAd = doNoRewardVedioAd;
		if (rewardBasedVideoAd.IsLoaded())
		{
			rewardBasedVideoAd.Show();
			return;
		}
		Debug.Log("没有可显示的广告");
		// When no video is ready, the caller is told at once through doNoRewardVedioAd and a new
		// load is requested for the next try.
		if (doNoRewardVedioAd != null)
		{
			doNoRewardVedioAd();
		}
		LoadRewardBasedVideoAd();
	}

	public void StopBanner()
	{
	}

	public void HandlerOnInterstitialAdOpening(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnInterstitialAdAdOpening");
	}

	public void HandlerOnInterstitialAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("-----------------HandlerOnInterstitialAdFailedToLoad");
	}

	public void HandlerOnInterstitialAdLoaded(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnInterstitialAdLoaded");
	}

	public void HandlerOnInterstitialAdClosed(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnInterstitialAdClosed");
		// Destroy the closed interstitial and load a new one so the next ShowInterstitialAd finds
		// a loaded ad.
		interstitialAd.Destroy();
		LoadinterstitialAd();
	}

	public void HandlerOnRewardBasedVideoAdLoaded(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdLoaded");
	}

	public void HandlerOnRewardBasedVideoAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdFailedToLoad");
	}

	public void HandlerOnRewardBasedVideoAdOpening(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdOpening");
	}

	public void HandlerOnRewardBasedVideoAdStarted(object sender, EventArgs args)
	{
		// Game time stops while the video plays, and the reward flag is reset for this viewing.
		Time.timeScale = 0f;
		isVedioFinish = false;
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdStarted");
	}

	public void HandlerOnRewardBasedVideoAdClosed(object sender, EventArgs args)
	{
		// Time resumes. If the rewarded event did not fire during this viewing, isVedioFinish is
		// still false and doNoUserReward runs; then another video is requested.
		Time.timeScale = 1f;
		if (!isVedioFinish)
		{
			if (doNoUserReward != null)
			{
				doNoUserReward();
			}
		}
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdClosed");
		LoadRewardBasedVideoAd();
	}

	public void HandlerOnRewardBasedVideoAdRewarded(object sender, Reward args)
	{
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdRewarded: " + args.Type);
		// Set before the closed event, which reads it so that doNoUserReward is not also run.
		isVedioFinish = true;
		if (doUserReward != null)
		{
			doUserReward();
		}
	}

	public void HandlerOnRewardBasedVideoAdLeavingApplication(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdLeavingApplication");
	}

	public void HandlerOnRewardBasedVideoAdCompleted(object sender, EventArgs args)
	{
		Debug.Log("-----------------HandlerOnRewardBasedVideoAdCompleted");
	}
}
