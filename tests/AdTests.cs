/*
 * Checks the game's ad wrapper against the ad stubs. Each test reads what an action prints through
 * the shared GameTest base and looks for the stubs' console lines.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : GameTest
{
	[Fact]
	public void VideoFallsBackToTheInterstitialWhichIsReloaded ()
	{
		// The Unity Ads stub is never ready, so ShowVideoAd falls back to the loaded interstitial;
		// AdReady afterwards shows it was loaded again.
		AdControllerScript.LoadInterstitialAds ();
		Assert.Contains ("Interstitial ad shown", Printed (AdControllerScript.ShowVideoAd));
		Assert.True (AdControllerScript.AdReady ());
	}

	[Fact]
	public void VideoShowsNoInterstitialThatHasNotLoaded ()
	{
		AdControllerScript.LoadInterstitialAds ();
		// The private static interstitial is spent directly, so the wrapper holds no loaded ad
		// when the video is asked for.
		FieldInfo field = typeof (AdControllerScript).GetField ("interstitial", BindingFlags.NonPublic | BindingFlags.Static);
		((InterstitialAd) field.GetValue (null)).Show ();
		Assert.False (AdControllerScript.AdReady ());
		Assert.DoesNotContain ("Interstitial ad shown", Printed (AdControllerScript.ShowVideoAd));
	}

	[Fact]
	public void BannerShowsAndGoesAndVideoResultsAreLoggedApart ()
	{
		AdControllerScript.LoadBannerAds ();
		Assert.Contains ("Banner ad shown", Printed (AdControllerScript.ShowBannerAds));
		Assert.Contains ("Banner ad gone", Printed (AdControllerScript.DestroyBanner));
		// Each ShowResult gets its own log line: plain for Finished, a warning for Skipped, an
		// error for Failed.
		Assert.StartsWith ("Video completed", Printed (() => AdControllerScript.HandleShowResult (ShowResult.Finished)));
		Assert.StartsWith ("Warning: Video was skipped", Printed (() => AdControllerScript.HandleShowResult (ShowResult.Skipped)));
		Assert.StartsWith ("Error: Video failed", Printed (() => AdControllerScript.HandleShowResult (ShowResult.Failed)));
	}
}
