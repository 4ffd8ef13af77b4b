using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-specific banner implementation behind the shared ad API.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // This method creates a banner.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // This method loads an ad using an ad request.
        void LoadAd(AdRequest request);

        // These methods control the visibility of the banner view.
        void ShowBannerView();
        void HideBannerView();

        // This method releases the resources that are held.
        void DestroyBannerView();
    }
}
