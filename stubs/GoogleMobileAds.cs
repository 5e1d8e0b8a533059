// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: no ad network is
// reached. A load counts as loaded, the banner keeps whether it is shown, and a shown interstitial
// closes at once, raising OnAdClosed.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView
	{
		public bool shown;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }

		/// <summary>A loaded banner shows itself.</summary>
		public void LoadAd (AdRequest request) { shown = true; }

		public void Show () { shown = true; }

		public void Hide () { shown = false; }
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) { loaded = true; }

		public bool IsLoaded () { return loaded; }

		public void Destroy () { loaded = false; }

		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}
	}
}
