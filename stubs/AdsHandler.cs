// Stand-in for the game's ad services (Chartboost, AdMob, Unity Ads): each call only prints the ad it
// would show. No network, no SDK.
using UnityEngine;

public class AdsHandler
{
    public static AdsHandler Instance { get; } = new AdsHandler();

    public void ShowChartboost() => Debug.Log("ad: Chartboost");

    public void ShowIntestitialAdmob() => Debug.Log("ad: AdMob interstitial");

    public void ShowUnityAd() => Debug.Log("ad: Unity Ads");
}
