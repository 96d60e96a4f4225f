// Stand-in for the mobile ad SDK's banner (BannerView, AdRequest, AdSize, AdFailedToLoadEventArgs).
// The ad service is not rebuilt: nothing is fetched or drawn, and the banner view only keeps
// whether it is shown, so that the host can show it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		/// <summary>For the host: whether the banner is on the screen.</summary>
		public bool IsShown { get; private set; }

		/// <summary>A loaded banner shows until it is hidden.</summary>
		public void LoadAd(AdRequest request)
		{
			IsShown = true;
		}

		public void Show()
		{
			IsShown = true;
		}

		public void Hide()
		{
			IsShown = false;
		}
	}
}
