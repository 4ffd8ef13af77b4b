// Stand-in for the AdMob plugin and ad service (not rebuilt): a load fills the ad at once, and what a user
// would see is printed. A loaded banner shows at its edge.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private string kind;
        private AdPosition position;
        private bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner " + adUnitId;
            this.position = position;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            kind = "interstitial " + adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("ad: " + kind + " loaded");
            if (kind.StartsWith("banner"))
            {
                ShowBannerView();
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Console.WriteLine("ad: " + kind + " shown at the " + position);
        }

        public void HideBannerView()
        {
            Console.WriteLine("ad: " + kind + " hidden");
        }

        public void DestroyBannerView()
        {
            loaded = false;
            Console.WriteLine("ad: " + kind + " destroyed");
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("ad: " + kind + " shown");
        }

        public void DestroyInterstitial()
        {
            DestroyBannerView();
        }
    }
}
