// Stand-in for the AdColony SDK: configuring and requests answer on the next frame; a show prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public string UserId;
        public AdOrientationType AdOrientation;
    }

    public class AdOptions { }

    public class InterstitialAd
    {
        public string ZoneId { get; internal set; }
    }

    public static class Ads
    {
        public static event Action OnRequestInterstitialFailed;
        public static event Action<string> OnRequestInterstitialFailedWithZone;
        // The zone ids that were configured.
        public static event Action<List<string>> OnConfigurationCompleted;
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<InterstitialAd> OnExpiring;
        public static event Action<string, bool, string, int> OnRewardGranted;

        public static void Configure(string appId, AppOptions options, string[] zoneIds) =>
            EngineLoop.NextFrame(() => OnConfigurationCompleted?.Invoke(new List<string>(zoneIds)));

        // Every zone fills: the ad arrives on the next frame.
        public static void RequestInterstitialAd(string zoneId, AdOptions options) =>
            EngineLoop.NextFrame(() => OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId }));

        public static void ShowAd(InterstitialAd ad) => Console.WriteLine($"adcolony: ShowAd({ad.ZoneId})");
    }
}
