// Stand-in for Unity Ads' Advertisement API, which the game asks only about banners: they never load.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => false;

        public static class Banner
        {
            public static bool isLoaded => false;
            // Nothing is loaded, so nothing shows or hides.
            public static void Show(string placementId) { }
            public static void Hide(bool destroy = false) { }
        }
    }
}
