/*
 * Starts Umeng Analytics at Start with an app key and the channel umeng, logging only in debug
 * builds.
 */
using UnityEngine;
using Umeng;

public class UmengGameExample : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{		
		Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "umeng");
		Analytics.SetLogEnabled(Debug.isDebugBuild);
	}
	
	void OnGUI () 
	{
	
	}
}
