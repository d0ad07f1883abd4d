/*
 * Keeps its GameObject across scene loads and reports app pause, resume and quit to Umeng
 * Analytics.
 */
using UnityEngine;

public class UmengAndroidLifeCycleCallBack : MonoBehaviour {

	void Awake () {
        DontDestroyOnLoad(transform.gameObject);
	}

    void OnApplicationPause(bool isPause)
    {
        if(isPause)
        {
            Umeng.Analytics.onPause();
        }else
        {
            Umeng.Analytics.onResume();
        }
    }

    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
