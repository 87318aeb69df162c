// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ads are served here; it prints
// what would be shown.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize (string appId) => Console.WriteLine ("Mobile Ads started");
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public enum AdSize { Banner }
	public enum AdPosition { Top }

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) => loaded = true;
		public bool IsLoaded () => loaded;

		public void Show ()
		{
			Console.WriteLine ("Interstitial ad shown");
			loaded = false;
		}
	}

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd (AdRequest request) => Console.WriteLine ("Banner ad shown");
		public void Destroy () => Console.WriteLine ("Banner ad gone");
	}
}
