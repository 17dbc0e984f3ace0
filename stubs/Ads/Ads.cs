// Stand-ins for the ad SDKs (Unity Ads, Google Mobile Ads and its GoogleMobileAdsScript helper).
// There is no ad network here: no ad is ever loaded or ready, and each call says what was asked.
using System;

namespace UnityEngine.Advertisements
{
  public static class Advertisement
  {
    public static bool IsReady() => false;
    public static void Show() => Console.WriteLine("Advertisement.Show: no ad network here");
  }
}

namespace GoogleMobileAds.Api
{
  public class AdRequest
  {
    public class Builder
    {
      public AdRequest Build() => new AdRequest();
    }
  }

  public class Reward : EventArgs { }

  public class RewardBasedVideoAd
  {
    public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

    public event EventHandler<Reward> OnAdRewarded;

    public void LoadAd(AdRequest request, string adUnitId) => Console.WriteLine("RewardBasedVideoAd.LoadAd " + adUnitId + ": no ad network here, nothing loads");
    public bool IsLoaded() => false;
    public void Show() => Console.WriteLine("RewardBasedVideoAd.Show: no ad loaded");
  }
}

public class GoogleMobileAdsScript
{
  public static GoogleMobileAdsScript Instance { get; } = new GoogleMobileAdsScript();

  public void RequestInterstitial() => Console.WriteLine("GoogleMobileAdsScript.RequestInterstitial: no ad network here");
  public void ShowInterstitial() => Console.WriteLine("GoogleMobileAdsScript.ShowInterstitial: no ad loaded");
}
