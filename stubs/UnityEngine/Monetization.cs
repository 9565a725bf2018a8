// Stand-in for Unity Ads' Monetization API: once initialised every placement has a rewarded video
// ready; a show prints a line and finishes on the next frame.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class PlacementContent
    {
        public string placementId { get; }
        internal PlacementContent(string placementId) { this.placementId = placementId; }
    }

    public sealed class ShowAdPlacementContent : PlacementContent
    {
        internal ShowAdPlacementContent(string placementId) : base(placementId) { }
        public void Show(Action<ShowResult> finished)
        {
            Console.WriteLine($"unity ads: Show({placementId})");
            EngineLoop.NextFrame(() => finished?.Invoke(ShowResult.Finished));
        }
    }

    public static class Monetization
    {
        static bool initialized;
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady(string placementId) => initialized;
        public static PlacementContent GetPlacementContent(string placementId) => initialized ? new ShowAdPlacementContent(placementId) : null;
    }
}
