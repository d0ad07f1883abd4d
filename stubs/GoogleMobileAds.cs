// Stand-in for the Google Mobile Ads SDK (AdMob): an ad fills when it loads, unless its ad unit id is empty, and Show
// plays it through its events at once. The events are plain fields, so a test may raise them itself.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		SmartBanner
	}

	public enum AdPosition
	{
		Bottom
	}

	public class Reward : EventArgs
	{
		public string Type;
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class Ad
	{
		public EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;

		public EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected string adUnitId;

		bool isLoaded;

		public bool IsLoaded()
		{
			return isLoaded;
		}

		protected void Load(string adUnitId)
		{
			this.adUnitId = adUnitId;
			isLoaded = adUnitId != "";
			if (isLoaded)
			{
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
			}
		}

		public void Show()
		{
			isLoaded = false;
			Console.WriteLine("ad shown: " + adUnitId);
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			Play();
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void Play()
		{
		}
	}

	public class BannerView : Ad
	{
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Load(adUnitId);
			if (IsLoaded())
			{
				Console.WriteLine("banner shown: " + adUnitId + " at " + position);
			}
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Load(adUnitId);
		}

		public void Destroy()
		{
		}
	}

	public class RewardBasedVideoAd : Ad
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public EventHandler<EventArgs> OnAdStarted, OnAdCompleted, OnAdLeavingApplication;

		public EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Load(adUnitId);
		}

		// the viewer watches to the end
		protected override void Play()
		{
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward { Type = "reward" });
			OnAdCompleted?.Invoke(this, EventArgs.Empty);
		}
	}
}
