/*
 * Checks both ad controllers: the Android one passes each call to the activity and runs the answer
 * matching each message sent back; the AdMob one, over the stub SDK, loads, shows and reloads its
 * ads, and shows nothing for an empty ad unit id.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void AndroidBridgeCallsTheActivityAndRunsItsAnswers()
	{
		AdController ads = AdController.adControllerInsta;
		string answers = "";
		string output = Scene.Output(() =>
		{
			ads.InitAd(enAdType.Banner, "app", "b");
			ads.InitAd(enAdType.Interstitial, "app", "i");
			ads.InitAd(enAdType.Rewarded, "app", "r");
			ads.InitAd(enAdType.FullScreenAd, "app", "f");
			ads.ShowInterstitialAd();
			ads.ShowFullScreenAd();
			ads.ShowRewardBasedVideoAd(() => answers += "reward ", () => answers += "noReward ", () => answers += "noAd ");
			ads.StopBanner();
		});
		// Each activity call prints one line; stripping the prefix and joining the lines leaves
		// the calls in order.
		Assert.Equal("InitAd(1, app, b) InitAd(2, app, i) InitAd(3, app, r) InitAd(4, app, f) ShowInteractionAd() ShowFullScreenVideoAd() ShowRewardVideoAd() StopBanner()",
			output.Replace("android activity: ", "").ReplaceLineEndings(" ").Trim());
		// the activity answers as Android's UnitySendMessage to the CSJAdController object does
		GameObject activity = AndroidAdController.GetAdController().gameObject;
		// Each message runs its matching answer once: reward, then noReward, then noAd.
		activity.SendMessage("DoRewardVerify");
		activity.SendMessage("DoNotRewardVerify");
		activity.SendMessage("DoNoRewardVideoAd");
		Assert.Equal("reward noReward noAd ", answers);
	}

	[Fact]
	public void AdmobLoadsShowsAndReloadsItsAds()
	{
		AdmobController admob = AdmobController.GetAdController();
		Assert.Contains("banner shown: b at Bottom", Scene.Output(() => admob.InitAd(enAdType.Banner, "app", "b")));
		admob.InitAd(enAdType.Interstitial, "app", "i");
		string output = Scene.Output(admob.ShowInterstitialAd);
		Assert.Contains("ad shown: i", output);
		// The last line comes from the loaded handler, so a new interstitial loads after the shown
		// one closes.
		Assert.EndsWith("HandlerOnInterstitialAdLoaded" + Environment.NewLine, output);

		admob.InitAd(enAdType.Rewarded, "app", "r");
		RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
		float timeScaleWhenRewarded = -1f;
		bool isNotRewarded = false;
		// The stub plays the video to its end during the show: the reward answer sees timeScale 0,
		// it is back to 1 afterwards, and a new video is loaded.
		admob.ShowRewardBasedVideoAd(() => timeScaleWhenRewarded = Time.timeScale, () => isNotRewarded = true, null);
		Assert.Equal(0f, timeScaleWhenRewarded);
		Assert.False(isNotRewarded);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(video.IsLoaded());

		// the next viewer closes the ad before its end
		timeScaleWhenRewarded = -1f;
		// Started then Closed, with no Rewarded between them, stands for leaving early.
		video.OnAdStarted(video, EventArgs.Empty);
		video.OnAdClosed(video, EventArgs.Empty);
		Assert.Equal(-1f, timeScaleWhenRewarded);
		Assert.True(isNotRewarded);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AdmobWithoutAdUnitIdShowsNothing()
	{
		AdmobController admob = new AdmobController();
		bool isNoAd = false;
		string output = Scene.Output(() =>
		{
			admob.InitAd(enAdType.Interstitial, "app", "");
			admob.ShowInterstitialAd();
			admob.InitAd(enAdType.Rewarded, "app", "");
			admob.ShowRewardBasedVideoAd(null, null, () => isNoAd = true);
		});
		Assert.DoesNotContain("ad shown", output);
		Assert.Contains("没有可显示的广告", output);
		Assert.True(isNoAd);
	}
}
