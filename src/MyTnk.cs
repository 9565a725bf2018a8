/*
 * Wraps the TNK ad plugin. Awake initializes it and disables the video close button. The class
 * exposes an offerwall, a rewarded video and an interstitial, and it queries earned points
 * whenever the app returns to the foreground. Results are delivered to a receiver named
 * MyTnkHandler. Every method except ActionComplete returns at once in the Windows editor.
 */
using UnityEngine;
using TnkAd;


public class MyTnk : MonoBehaviour
{
	public void OnClick_Offerwall()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)	return;

		Debug.Log("[TNK] Offerwall");
		// User name (ID) setting - WRAPPER_SPECIFIC
		Plugin.Instance.setUserName("testuser");

        // Offer wall call
        Plugin.Instance.showAdList("Get Free Gems!");
       
    }
    
    /// <summary>
    /// This method only prepares the Reward_video ad and names MyTnkHandler as the callback
    /// receiver; no show call is made here.
    /// </summary>
    public void ShowVideo()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)	return;

        Debug.Log("[TNK] ShowVideo");
        // 동영상 광고 Preparing - WRAPPER_SPECIFIC
        Plugin.Instance.prepareVideoAd("Reward_video", "MyTnkHandler");
    }

    public void ShowInterstitialAd()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)	return;

        Debug.Log("[TNK] ShowInterstitialAd");
		// Interstitial ad Local CPC preparing - WRAPPER_SPECIFIC  
            Plugin.Instance.prepareInterstitialAdForCPC();
			
            // Interstitial ad call 
            Plugin.Instance.showInterstitialAd();

        
    }

    /// <summary>
    /// Unlike the other methods, it has no editor guard and is static, so it can be called without
    /// an instance.
    /// </summary>
    public static void ActionComplete()
    {
        Debug.Log("---------- Tnk ActionComplete ---------- ");
        Plugin.Instance.actionCompleted();
    }

    void Awake()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)	return;

        string identifier = SystemInfo.deviceUniqueIdentifier;

        Plugin.Instance.initInstance();

        // Application start (or activation) - WRAPPER_SPECIFIC
        Plugin.Instance.applicationStarted();

        // Video close button display false - default : true - WRAPPER_SPECIFIC
        Plugin.Instance.showVideoCloseButton(false);
    }
    
    /// <summary>
    /// Resuming (pauseStatus false) asks the plugin for earned points, with the answer going to
    /// MyTnkHandler; pausing only logs.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)	return;

        if (pauseStatus)
        {
            DEF.DEBUG("go to Background");
        }
        else
        {
            DEF.DEBUG("go to Foreground");


            DEF.DEBUG("TNK_CHECK_REWARD");
            Plugin.Instance.queryPoint("MyTnkHandler");
        }
    }

}
