// Stand-in for the ads service: an interstitial is only written to the log.
using UnityEngine;

public class OsAdsManager
{
    public static readonly OsAdsManager Instance = new OsAdsManager();

    public void ShowInterstitialAds()
    {
        Debug.Log("Ads interstitial shown");
    }
}
