/*
 * Drives the AdColony SDK. Outside the Windows editor it configures four zones and hooks SDK
 * events. The two public request methods work in two phases. A call made while no ad is loaded
 * requests one from alternating zones, and the OnRequestInterstitial callback then stores that ad
 * in _ad and sets m_LoadSuccess. The next call to either request method shows the stored ad and
 * clears the flag.
 */
using System;
using AdColony;

using UnityEngine;

public class MyAdcolony : MonoBehaviour
{
    const string Interstitial_ID = "YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID";
    const string RewardVideo_ID = "YOUR_ADCOLONY_REWARD_VIDEO_ZONE_ID";
    const string Interstitial_2_ID = "YOUR_ADCOLONY_INTERSTITIAL_2_ZONE_ID";
    const string RewardVideo_2_ID = "YOUR_ADCOLONY_REWARD_VIDEO_2_ZONE_ID";

    InterstitialAd _ad;
    /// <summary>
    /// Both request methods share this flag, so RequestInterstitialAd can show an ad loaded from a
    /// reward zone, and the reverse.
    /// </summary>
    bool m_LoadSuccess;
    int m_PlayInterstitialAd;
    int m_PlayRewardVideoAd;

    void Start()
    {

        Debug.Log("[Adcolony] Init Start");
        
        // In the Windows editor the SDK is never configured and no callbacks are registered, so
        // m_LoadSuccess stays false there.
        if (Application.platform == RuntimePlatform.WindowsEditor) return;
               
        ConfigureAds();
    }

    void ConfigureAds()
    {
        AppOptions options = new AppOptions();
        options.UserId = "Thetank";
        options.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;

        string[] zoneIds = new string[] { Interstitial_ID, RewardVideo_ID, Interstitial_2_ID, RewardVideo_2_ID };

        AdColony.Ads.Configure("YOUR_ADCOLONY_APP_ID", options, zoneIds);
        RegisterForAdsCallbacks();
    }

    void RegisterForAdsCallbacks()
    {
        Ads.OnRequestInterstitialFailed += () =>
        {
            Debug.Log("[Adcolony] OnRequestInterstitialFailed");
        };

        Ads.OnRequestInterstitialFailedWithZone += (zoneId) =>
        {
            Debug.Log("[Adcolony] OnRequestInterstitialFailedWithZone : " + zoneId);
        };

        Ads.OnConfigurationCompleted += (zoneIds) =>
        {
            Debug.Log("[Adcolony] OnConfigurationCompleted : " + zoneIds.Count);
        };

        Ads.OnRequestInterstitial += (ad) =>
        {
            Debug.Log("[Adcolony] OnRequestInterstitial success : " + ad.ZoneId);
            _ad = ad;
            m_LoadSuccess = true;
        };

        Ads.OnExpiring += (ad) =>
        {
            Debug.Log("[Adcolony] OnExpiring");
            // An expiring ad triggers a new request for its own zone. The new ad arrives through
            // OnRequestInterstitial and replaces _ad.
            AdColony.Ads.RequestInterstitialAd(ad.ZoneId, null);
        };

        Ads.OnRewardGranted += (zoneId, success, name, amount) =>
        {
            Debug.Log("[Adcolony] OnRewardGranted");
        };
    }

    void PlayAd()
    {
        if (_ad != null)
        {
            AdColony.Ads.ShowAd(_ad);
        }
    }

    public void RequestInterstitialAd()
    {
	if (m_LoadSuccess)
        {
            Debug.Log("[Adcolony] ShowAd : " + _ad.ZoneId);
            m_LoadSuccess = false;
            AdColony.Ads.ShowAd(_ad);
		return;
        }

        // The counter rises before the parity test. So the first call (1, odd) asks for
        // Interstitial_2_ID, the second (2, even) for Interstitial_ID, and they keep alternating.
        m_PlayInterstitialAd++;

        if (m_PlayInterstitialAd % 2 == 0)
        {
            Debug.Log("[Adcolony] RequestInterstitialAd : " + Interstitial_ID);
            Ads.RequestInterstitialAd(Interstitial_ID, null);
        }
        else
        {
            Debug.Log("[Adcolony] RequestInterstitialAd 2 : " + Interstitial_2_ID);
            Ads.RequestInterstitialAd(Interstitial_2_ID, null);
        }
       
    }

    public void RequestRewardVideoAd()
    {
	if (m_LoadSuccess)
        {
            Debug.Log("[Adcolony] ShowAd : " + _ad.ZoneId);
            m_LoadSuccess = false;
            AdColony.Ads.ShowAd(_ad);
		return;
        }

        m_PlayRewardVideoAd++;

        if (m_PlayRewardVideoAd % 2 == 0)
        {
            Debug.Log("[Adcolony] RequestRewardVideoAd : " + RewardVideo_ID);
            // Reward zones are requested through the interstitial call, so their loads arrive
            // through the same OnRequestInterstitial handler and fill the shared _ad.
            Ads.RequestInterstitialAd(RewardVideo_ID, null);
        }
        else
        {
            Debug.Log("[Adcolony] RequestRewardVideoAd 2 : " + RewardVideo_2_ID);
            Ads.RequestInterstitialAd(RewardVideo_2_ID, null);
        }
    }
}
