// Stand-in for the FairBid ads SDK (MyFyberFairBid's network): once started, interstitials and
// rewarded videos are always available and a show finishes on the next frame; banners never load.
using System;
using UnityEngine;

namespace FairBid
{
    public enum AdType { Banner, Interstitial, Rewarded }

    // The app's listener: told of each show, its completion or its failure, by placement.
    public interface IListener
    {
        void OnShow(string placementId);
        void OnCompletion(string placementId, bool userRewarded);
        void OnFailure(string placementId, string error);
    }

    public static class FairBidSdk
    {
        static bool started;
        public static IListener Listener;

        public static void Start(string appId) { started = true; }
        public static bool IsAvailable(AdType type, string placementId) => started && type != AdType.Banner;

        // A show prints a line, then the ad completes (a rewarded one with its reward) on the next frame.
        public static void Show(AdType type, string placementId)
        {
            if (!IsAvailable(type, placementId))
            {
                EngineLoop.NextFrame(() => Listener?.OnFailure(placementId, "not available"));
                return;
            }
            Console.WriteLine($"fairbid: Show({type}, {placementId})");
            Listener?.OnShow(placementId);
            EngineLoop.NextFrame(() => Listener?.OnCompletion(placementId, type == AdType.Rewarded));
        }

        // Only a banner is hidden, and none ever shows.
        public static void Hide(AdType type, string placementId) { }
    }
}
