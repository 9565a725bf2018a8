using UnityEngine;
using FairBid;

/// <summary>
/// The FairBid network that MyUnityADS falls back to for banners and tries first for interstitials
/// and rewarded videos. A finished rewarded video grants through MyUnityADS.GetReward. The host
/// GameObject is created lazily on first use, like MyAndroidPlugin.
/// </summary>
public class MyFyberFairBid : MonoBehaviour, IListener
{
    public const string appID = "FAIRBID_APP_ID";
    public const string bannerPlacement = "FAIRBID_BANNER_ID";
    public const string interstitialPlacement = "FAIRBID_INTERSTITIAL_ID";
    public const string rewardPlacement = "FAIRBID_REWARDED_ID";

    private static MyFyberFairBid _instance;

    public static MyFyberFairBid GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("MyFyberFairBid").AddComponent<MyFyberFairBid>();
            _instance.Init();
        }

        return _instance;
    }

    void Init()
    {
        FairBidSdk.Start(appID);
        FairBidSdk.Listener = this;
    }

    public void ShowBanner()
    {
        FairBidSdk.Show(AdType.Banner, bannerPlacement);
    }

    public void HiddenBanner()
    {
        FairBidSdk.Hide(AdType.Banner, bannerPlacement);
    }

    public void ShowInterstitialAD()
    {
        if (FairBidSdk.IsAvailable(AdType.Interstitial, interstitialPlacement))
        {
            FairBidSdk.Show(AdType.Interstitial, interstitialPlacement);
        }
    }

    public bool IsReady()
    {
        return FairBidSdk.IsAvailable(AdType.Rewarded, rewardPlacement);
    }

    /// <summary>
    /// False when no video is ready, so the caller can try another network.
    /// </summary>
    public bool ShowRewardVideoAD()
    {
        if (!IsReady()) return false;

        FairBidSdk.Show(AdType.Rewarded, rewardPlacement);
        return true;
    }

    public void OnShow(string nPlacementID)
    {
        DEF.DEBUG("[FairBid] OnShow : " + nPlacementID);
    }

    public void OnCompletion(string nPlacementID, bool nUserRewarded)
    {
        DEF.DEBUG("[FairBid] OnCompletion : " + nPlacementID + " " + nUserRewarded);
        if (nPlacementID == rewardPlacement && nUserRewarded)
        {
            MyUnityADS.GetReward();
        }
    }

    public void OnFailure(string nPlacementID, string nError)
    {
        DEF.DEBUG("[FairBid] OnFailure : " + nPlacementID + " " + nError);
    }
}
