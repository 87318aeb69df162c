/*
 * Wraps two ad SDKs behind static methods so any scene script can load and show ads without
 * holding a reference to this component. Google Mobile Ads supplies one interstitial and one top
 * banner, kept in static fields that outlive scene loads. Unity Ads supplies a rewarded video, and
 * its result is routed to HandleShowResult. The show methods use the stored objects directly, so
 * the matching load method has to run first; the scene scripts call LoadBannerAds and
 * LoadInterstitialAds in Start. ShowVideoAd falls back to the interstitial when no video is ready.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdControllerScript : MonoBehaviour
{
    /// <summary>
    /// Static, so every scene shares one interstitial; LoadInterstitialAds replaces it each time it
    /// runs.
    /// </summary>
    static InterstitialAd interstitial;
    static AdRequest request;
    static BannerView bannerView;

    public static void LoadInterstitialAds()
    {
        
       string AdUnitID_INTER = "YOUR_INTERSTITIAL_AD_UNIT_ID";
       interstitial = new InterstitialAd(AdUnitID_INTER);
       request = new AdRequest.Builder().Build();
       interstitial.LoadAd(request);
      
    }

    public static void LoadBannerAds()
    {
        string AdUnitID_Banner = "YOUR_BANNER_AD_UNIT_ID";
        // Destroys the banner of the previous scene, then only creates the new one; nothing is
        // requested until ShowBannerAds.
        if (bannerView != null)
            bannerView.Destroy();
        bannerView = new BannerView(AdUnitID_Banner,GoogleMobileAds.Api.AdSize.Banner,GoogleMobileAds.Api.AdPosition.Top);
    }

    public static void ShowInterstitialAds()
    {
       
            if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // Requests a fresh interstitial right after showing one, so the next
            // ShowInterstitialAds finds a loaded ad.
            LoadInterstitialAds();
        }
            
    }

    public static void ShowBannerAds()
    {
        AdRequest bannerRequest = new AdRequest.Builder().Build();
        bannerView.LoadAd(bannerRequest);
    }

    public static void DestroyBanner()
    {
        bannerView.Destroy();
    }

    public static bool AdReady()
    {
        // Reports whether the current interstitial has finished loading; it stays false while a
        // request is still in flight.
        if (interstitial.IsLoaded())
        {
            return true;
        }
        return false;
    }


    /**    Unity Ads    **/
       
    static UnityEngine.Advertisements.ShowOptions options;
    static System.Action<UnityEngine.Advertisements.ShowResult> er;

    public static void LoadVideoAd()
    {
        options = new UnityEngine.Advertisements.ShowOptions();
        // ShowVideoAd passes these options, so LoadVideoAd must run before it for results to reach
        // HandleShowResult.
        options.resultCallback = HandleShowResult;
    }
   

    // Show the loaded content in the Video Ad Unit:
    public static void ShowVideoAd()
    {
        // Check if UnityAds ready before calling Show method:
        Debug.Log("Video Ready = " + UnityEngine.Advertisements.Advertisement.IsReady());

        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            // The result for the "rewardedVideo" placement arrives later, through the callback
            // stored in options.
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // When no video is ready, the interstitial is shown instead, but only if it has
            // loaded.
            AdControllerScript.ShowInterstitialAds();
        }
    }


    public static void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Each outcome is only logged; nothing here grants a reward.
        if (result == UnityEngine.Advertisements.ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");

        }
        else if (result == UnityEngine.Advertisements.ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == UnityEngine.Advertisements.ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }



}
