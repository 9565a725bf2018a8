using UnityEngine;

using AudienceNetwork;

public class MyAudienceNetwork : MonoBehaviour {

	private AdView adView;
	private InterstitialAd interstitialAd;
	private bool isLoaded_interstitialAd;
	private RewardedVideoAd rewardedVideoAd;
    private bool isLoaded_rewardedVideoAd;

    //---------------------------------------------------------
    public static MyAudienceNetwork GetInstance()
    {
        // GameObject.Find only returns active objects. If no active MyAudienceNetwork exists, the
        // next line throws.
        GameObject nAudienceNetwork = GameObject.Find("MyAudienceNetwork");
        return nAudienceNetwork.GetComponent<MyAudienceNetwork>();
    }


    void Awake () {
	}

    /// <summary>
    /// This only replaces the load callback and does not load or show anything. LoadBanner must
    /// have run first or adView is null.
    /// </summary>
    public void ShowBanner()
    {
        adView.AdViewDidLoad = delegate() {
            Debug.Log("Banner loaded.");
            adView.Show(100);
        };
    }

	public void LoadBanner()
    {

        // The old banner is disposed before a new one is made, so only one banner view is live.
        if (adView) {
            adView.Dispose();
        }
        // Create a banner's ad view with a unique placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your app.
        adView = new AdView("YOUR_PLACEMENT_ID_BANNER", AdSize.BANNER_HEIGHT_50);
        // Register the ad view for logging and internal use with the Audience Network SDK.
        adView.Register(this.gameObject);

		// Implement onAdLoaded to respond to a successful ad load
		adView.AdViewDidLoad = delegate() {
			Debug.Log("Banner loaded.");
			// Now that the ad has successfully loaded, show it on the bottom of the screen.
			adView.Show(100);
		};

		// Implement AdViewDidFailWithError to respond to a failed ad load - for example if there's no network connection
		adView.AdViewDidFailWithError = delegate(string error) {
			Debug.Log("Banner failed to load with error: " + error);
		};

		// Implement AdViewWillLogImpression to respond to when the ad is logged as an impression via the SDK.
		adView.AdViewWillLogImpression = delegate() {
			Debug.Log("Banner logged impression.");
		};

        // Implement AdViewDidClick to execute code when the ad is clicked.
        adView.AdViewDidClick = delegate() {
            Debug.Log("Banner clicked.");
        };

        adView.LoadAd();
    }

    public void LoadInterstitial()
    {

		// Create an interstitial ad with a unique placement ID (generate your own on the Facebook app settings).
		// Use different ID for each ad placement in your app.
		interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID_INTERSTITIAL");
		// Register the ad for logging and internal use with the Audience Network SDK.
		interstitialAd.Register(gameObject);

		// Implement onAdLoaded to respond to a successful ad load
		interstitialAd.InterstitialAdDidLoad = delegate() {
			Debug.Log("Interstitial ad loaded.");
			// Now that the ad has successfully loaded, show it.
            this.isLoaded_interstitialAd = true;
            // The flag is set before ShowInterstitial, which checks it. As a result, loading
            // always shows the ad at once.
            ShowInterstitial();
		};

		// Implement onAdFailedToLoad to respond to a failed ad load - for example if there's no network connection
		interstitialAd.InterstitialAdDidFailWithError = delegate(string error) {
			Debug.Log("Interstitial ad failed to load with error: " + error);
		};

		// Implement onLoggingImpression to respond to when the ad is logged as an impression via the SDK.
		interstitialAd.InterstitialAdWillLogImpression = delegate() {
			Debug.Log("Interstitial ad logged impression.");
		};

		// Implement onAdClicked to execute code when the ad is clicked.
		interstitialAd.InterstitialAdDidClick = delegate() {
			Debug.Log("Interstitial ad clicked.");
		};

        // Implement interstitialAdDidClose to respond to when the ad is closed.
        interstitialAd.interstitialAdDidClose = delegate () {
            Debug.Log("Interstitial ad did close.");
            if (interstitialAd != null)
            {
                // After closing, the ad is disposed, so LoadInterstitial must run again before the
                // next show.
                interstitialAd.Dispose();
            }
        };

        interstitialAd.LoadAd();
	}

    public void ShowInterstitial()
    {
        if (isLoaded_interstitialAd)
        {
            interstitialAd.Show();
            // Clearing the flag means a loaded ad is shown at most once.
            isLoaded_interstitialAd = false;
        }
        else
        {
            Debug.Log("Interstitial Ad not loaded!");
        }
    }

	public void LoadRewardedVideo()
    {

        // Create a rewarded video ad with a unique placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your app.
        rewardedVideoAd = new RewardedVideoAd("YOUR_PLACEMENT_ID_REWARDED_VIDEO");
        // Register the ad for logging and internal use with the Audience Network SDK.
        rewardedVideoAd.Register(gameObject);

        // Implement onAdLoaded to respond to a successful ad load
        rewardedVideoAd.RewardedVideoAdDidLoad = delegate () {
            Debug.Log("RewardedVideo ad loaded.");
            // Now that the ad has successfully loaded, show it.
            isLoaded_rewardedVideoAd = true;
            // As with the interstitial, loading a rewarded video shows it right away.
            ShowRewardedVideo();
        };

        // Implement onAdFailedToLoad to respond to a failed ad load - for example if there's no network connection
        rewardedVideoAd.RewardedVideoAdDidFailWithError = delegate (string error) {
            Debug.Log("RewardedVideo ad failed to load with error: " + error);
        };

        // Implement onLoggingImpression to respond to when the ad is logged as an impression via the SDK.
        rewardedVideoAd.RewardedVideoAdWillLogImpression = delegate () {
            Debug.Log("RewardedVideo ad logged impression.");
        };

        // Implement onAdClicked to execute code when the ad is clicked.
        rewardedVideoAd.RewardedVideoAdDidClick = delegate () {
            Debug.Log("RewardedVideo ad clicked.");
        };

        // Implement RewardedVideoAdDidClose to respond to when the video ad is closed.
        rewardedVideoAd.RewardedVideoAdDidClose = delegate () {
            Debug.Log("Rewarded video ad did close.");
            if (rewardedVideoAd != null)
            {
                // After closing, the ad is disposed, so LoadRewardedVideo must run again before
                // the next show.
                rewardedVideoAd.Dispose();
            }
        };

        rewardedVideoAd.LoadAd();
    }

    public void ShowRewardedVideo()
    {
        if (isLoaded_rewardedVideoAd)
        {
            rewardedVideoAd.Show();
            isLoaded_rewardedVideoAd = false;
        }
        else
        {
            Debug.Log("Ad not loaded. Click load to request an ad.");
        }
    }
}
