// Stand-in for Facebook's Audience Network SDK: banners never load; interstitials and rewarded
// videos load on the next frame; a show prints a line and the ad closes on the next frame.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50 }

    // What the three ad kinds share: a placement, a host object and load/dispose.
    public abstract class Ad : IDisposable
    {
        protected readonly string placementId;
        protected Ad(string placementId) { this.placementId = placementId; }
        public void Register(GameObject gameObject) { }
        public abstract void LoadAd();
        public void Dispose() { }
        public static implicit operator bool(Ad ad) => ad != null;
    }

    public sealed class AdView : Ad
    {
        public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
        public Action<string> AdViewDidFailWithError;
        public AdView(string placementId, AdSize size) : base(placementId) { }
        /// <summary>
        /// Every banner load fails with "No fill" on the next frame, unlike the real SDK, which
        /// loads a banner when the network has one.
        /// </summary>
        public override void LoadAd() => EngineLoop.NextFrame(() => AdViewDidFailWithError?.Invoke("No fill"));
        public void Show(double y) => Console.WriteLine($"audience network: AdView.Show({placementId})");
    }

    public sealed class InterstitialAd : Ad
    {
        public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, interstitialAdDidClose;
        public Action<string> InterstitialAdDidFailWithError;
        public InterstitialAd(string placementId) : base(placementId) { }
        public override void LoadAd() => EngineLoop.NextFrame(() => InterstitialAdDidLoad?.Invoke());
        public void Show()
        {
            Console.WriteLine($"audience network: InterstitialAd.Show({placementId})");
            // The ad closes on the next frame, right after its impression, whereas a real one
            // stays up until the user closes it.
            EngineLoop.NextFrame(() => { InterstitialAdWillLogImpression?.Invoke(); interstitialAdDidClose?.Invoke(); });
        }
    }

    public sealed class RewardedVideoAd : Ad
    {
        public Action RewardedVideoAdDidLoad, RewardedVideoAdWillLogImpression, RewardedVideoAdDidClick, RewardedVideoAdDidClose;
        public Action<string> RewardedVideoAdDidFailWithError;
        public RewardedVideoAd(string placementId) : base(placementId) { }
        public override void LoadAd() => EngineLoop.NextFrame(() => RewardedVideoAdDidLoad?.Invoke());
        public void Show()
        {
            Console.WriteLine($"audience network: RewardedVideoAd.Show({placementId})");
            EngineLoop.NextFrame(() => { RewardedVideoAdWillLogImpression?.Invoke(); RewardedVideoAdDidClose?.Invoke(); });
        }
    }
}
