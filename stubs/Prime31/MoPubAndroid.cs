// Stand-in for Prime31's MoPub Android plugin (a native Android ad SDK): each call is logged; no ad is
// ever loaded, so no loaded-event is raised and an interstitial request raises the failed-event.
using UnityEngine;

public static class MoPubAndroid
{
	public static void setBannerKeywords(string keywords) { Debug.Log("MoPubAndroid.setBannerKeywords " + keywords); }
	public static void requestInterstitalAd(string adUnitId)
	{
		Debug.Log("MoPubAndroid.requestInterstitalAd " + adUnitId);
		MoPubAndroidManager.InterstitialFailed();
	}
	public static void showInterstitalAd() { Debug.Log("MoPubAndroid.showInterstitalAd"); }
	public static void reportApplicationOpen() { Debug.Log("MoPubAndroid.reportApplicationOpen"); }
	public static float getScreenDensity() { return 1f; }
	public static void createBanner(string adUnitId, int x, int y) { Debug.Log("MoPubAndroid.createBanner " + adUnitId); }
	public static void destroyBanner() { Debug.Log("MoPubAndroid.destroyBanner"); }
	public static void hideBanner(bool shouldHide) { Debug.Log("MoPubAndroid.hideBanner " + shouldHide); }
}
