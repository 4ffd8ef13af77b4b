using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-specific interstitial implementation behind the shared ad API.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // This method creates an interstitial.
        void CreateInterstitialAd(string adUnitId);

        // This method loads an interstitial ad.
        void LoadAd(AdRequest request);

        // This method returns true if an interstitial ad has loaded.
        bool IsLoaded();

        // This method presents the interstitial.
        void ShowInterstitial();

        // This method removes the interstitial and releases used resources.
        void DestroyInterstitial();
    }
}
