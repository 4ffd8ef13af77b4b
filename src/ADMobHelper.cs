using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Lazily created singleton around AdMob: the banner at the bottom of the game scene and the
/// interstitial shown at exit.
/// </summary>
public class ADMobHelper{

	//id dei blocchi di annunci
	private const string idBanner = "ADMOB_BANNER_ID_PLACEHOLDER";
	private const string idInterstitial = "ADMOB_INTERSTITIAL_ID_PLACEHOLDER";

	//istanza di questa classe
	private static ADMobHelper instance;
	//banner in basso
	private BannerView bannerView;
	//interstitial, letto da ExitCtrl
	public InterstitialAd interstitial;

	public static ADMobHelper getInstance(){
		if (instance == null) {
			//crea una nuova istanza di questa classe
			instance = new ADMobHelper ();
		}
		return instance;
	}

	//richiede un nuovo banner al posto del precedente
	public void RequestBanner(){
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		bannerView = new BannerView (idBanner, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void showBanner(){
		bannerView.Show ();
	}

	public void hideBanner(){
		bannerView.Hide ();
	}

	// The scene Exit can be reached before any banner is made. The interstitial stays for ExitCtrl.
	public void dismissAll(){
		if (bannerView != null) {
			bannerView.Hide ();
			bannerView.Destroy ();
			bannerView = null;
		}
	}

	//richiede un nuovo interstitial al posto del precedente
	public void RequestInterstitial(){
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd (idInterstitial);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
}
