using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The ad banner at the bottom of the screen. GameManager asks for it through the static flags;
/// Update consumes each flag once and clears it.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour {
	public static bool BannerActive = false;
	public static bool BannerInActive = false;
	public string AdUnitId;
	public BannerView bannerView;

	void Start () {
		// The banner is loaded once and kept hidden until GameManager asks for it.
		bannerView = new BannerView (AdUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
		bannerView.Hide ();
	}
	void Update () {
		if (BannerActive == true) {
			BannerActive = false;
			bannerView.Show ();
		}
		if (BannerInActive == true) {
			BannerInActive = false;
			bannerView.Hide ();
		}
	}
}
