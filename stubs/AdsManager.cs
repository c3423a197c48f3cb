// Stand-in for AdsManager, the game's wrapper over AdMob and Unity Ads: each call logs the ad it
// would show.
using UnityEngine;

public static class AdsManager {
	public static void ShowBanner() { Debug.Log("Ad: banner"); }
	public static void HideBanner() { Debug.Log("Ad: banner hidden"); }
	public static void ShowInterstitial() { Debug.Log("Ad: interstitial"); }
	public static void ShowAdmobInterstitial() { Debug.Log("Ad: AdMob interstitial"); }
	public static void ShowUnityInterstitial() { Debug.Log("Ad: Unity interstitial"); }
	public static void ShowMediationTestSuit() { Debug.Log("Ad: mediation test suite"); }
}
