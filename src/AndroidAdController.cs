/*
 * Bridges ad calls to Java methods on the current Unity Android activity and holds the reward
 * callbacks. GetAdController lazily creates a GameObject carrying this component. Awake, which
 * Unity runs during AddComponent, caches the activity in static fields before any call uses it.
 * ShowRewardVideoAd stores three callbacks, and the three public Do methods later run the one that
 * matches the outcome.
 */
using UnityEngine;

public class AndroidAdController : MonoBehaviour {

	static AndroidAdController csjAdControllerInsta;

	public AdCallBack doUserReward;
	public AdCallBack doNoUserReward;
	public AdCallBack doNoRewardVedioAd;
	static AndroidJavaClass mJc ;
	static AndroidJavaObject mJo;
	public static AndroidAdController GetAdController()
	{
		// Only the first call builds the object; later calls return the cached component. If that
		// GameObject is destroyed, Unity's null check makes the next call build a new one.
		if(csjAdControllerInsta == null)
		{
			GameObject go = new GameObject();
			go.name = "CSJAdController";
			csjAdControllerInsta = go.AddComponent<AndroidAdController>();
		}
		return csjAdControllerInsta;
	}

	void Awake()
	{
		mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mJo = mJc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void InitAd(enAdType adType, string appId, string adUnitId)
	{
		// Each ad type is sent to the Java InitAd as a string code, 1 to 4 in the order of the
		// cases; any other value sends nothing.
		switch(adType)
		{
		case enAdType.Banner:
		{
			mJo.Call("InitAd", "1", appId, adUnitId);
			break;
		}
		
		case enAdType.Interstitial:
		{
			mJo.Call("InitAd", "2", appId, adUnitId);
			break;
		}

		case enAdType.Rewarded:
		{
			mJo.Call("InitAd", "3", appId, adUnitId);
			break;
		}

		case enAdType.FullScreenAd:
		{
			mJo.Call("InitAd", "4", appId, adUnitId);
			break;
		}
		}
	}

	public void ShowRewardVideoAd(AdCallBack doUserReward, AdCallBack doNoUserReward, AdCallBack doNoRewardVedioAd)
	{
		this.doUserReward = doUserReward;
		this.doNoUserReward = doNoUserReward;
		this.doNoRewardVedioAd = doNoRewardVedioAd;
		// The callbacks are replaced on every call, so only the latest show's callbacks run.
		mJo.Call("ShowRewardVideoAd");
	}

	public void ShowInteractionAd()
	{
		mJo.Call("ShowInteractionAd");
	}

	public void ShowFullScreenAd()
	{
		mJo.Call("ShowFullScreenVideoAd");
	}

	public void StopBanner()
	{
		mJo.Call("StopBanner");
	}

	public void DoRewardVerify()
	{
		if (doUserReward != null)
		{
			doUserReward();
		}
	}

	public void DoNotRewardVerify()
	{
		if (doNoUserReward != null)
		{
			doNoUserReward();
		}
	}

	public void DoNoRewardVideoAd()
	{
		if(doNoRewardVedioAd != null)
		{
			doNoRewardVedioAd();
		}
	}
}
