/*
 * Drives MoPub interstitial and banner ads on Android. Awake subscribes to the MoPubAndroidManager
 * load events and OnDestroy removes them. The interstitial callbacks set three flags, which
 * RequestInterstitalAd partly resets and which IsAdLoaded, ShowInterstitalAd and DidServiceFail
 * read. The ad unit IDs are static and shared by all instances. Both IDs must be non-empty, and
 * the network reachable, before an interstitial is requested or shown. Each request and banner
 * creation also sends targeting keywords built from carrier codes and wifi state.
 */
using UnityEngine;

public class AndroidMopubService : MonoBehaviour, MopubService
{
	private bool m_AdLoaded = false;
	private bool m_AdDidFail = false;
	/// <summary>
	/// Set by either interstitial callback and never cleared in this class, so after the first
	/// callback IsAdLoaded reports m_AdLoaded directly.
	/// </summary>
	private bool m_GotACallback = false;
	/// <summary>
	/// Static, so SetAPID and SetAPIDBanner configure every instance at once; an empty value means
	/// not configured.
	/// </summary>
	private static string m_APID = string.Empty;
	private static string m_APIDBanner = string.Empty;

	private void Awake()
	{
		MoPubAndroidManager.onInterstitialLoadedEvent += LoadAndDisplayCallbackSuccess;
		MoPubAndroidManager.onInterstitialFailedEvent += LoadAndDisplayCallbackFailed;
		MoPubAndroidManager.onAdLoadedEvent += BannerLoadAndDisplayCallbackSuccess;
		MoPubAndroidManager.onAdFailedEvent += BannerLoadAndDisplayCallbackFailed;
	}

	private void OnDestroy()
	{
		MoPubAndroidManager.onInterstitialLoadedEvent -= LoadAndDisplayCallbackSuccess;
		MoPubAndroidManager.onInterstitialFailedEvent -= LoadAndDisplayCallbackFailed;
		MoPubAndroidManager.onAdLoadedEvent -= BannerLoadAndDisplayCallbackSuccess;
		MoPubAndroidManager.onAdFailedEvent -= BannerLoadAndDisplayCallbackFailed;
	}

	public static void SetAPID(string apid)
	{
		m_APID = apid;
	}

	public static void SetAPIDBanner(string apid)
	{
		m_APIDBanner = apid;
	}

	public void RequestInterstitalAd()
	{
		if (!IsValid()) 
		{
			return;
		}

		// Clears the earlier result, so IsAdLoaded returns false and DidServiceFail returns false
		// until a callback for this request arrives.
		m_AdDidFail = false;
		m_AdLoaded = false;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::RequestInterstitalAd() - Loading Mopub ad!");
		MoPubAndroid.setBannerKeywords(GetMoPubKeywords());
		MoPubAndroid.requestInterstitalAd(m_APID);
	}

	public void ShowInterstitalAd()
	{
		if (!IsValid()) 
		{
			return;
		}

		// Only the success callback sets m_AdLoaded, so showing is skipped while a request is
		// pending or after it failed.
		if (m_AdLoaded) 
		{
			Debug.Log("[" + Time.time + "] - " + GetType() + "::ShowInterstitalAd() - Showing Mopub ad!");
			MoPubAndroid.showInterstitalAd();
		} else {
			Debug.Log("[" + Time.time + "] - " + GetType() + "::ShowInterstitalAd() - Skipped, No Mopub ad was loaded!");
		}
	}

	public bool IsAdLoaded()
	{
		// Before any interstitial callback has arrived this returns false, whatever m_AdLoaded
		// holds.
		if (m_GotACallback) {
			return m_AdLoaded;
		} else {
			return false;
		}
	}

	public bool DidServiceFail()
	{
		return m_AdDidFail;
	}

	public void ReportAppOpened(string AppID)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::ReportAppOpened()");
		MoPubAndroid.reportApplicationOpen();
	}

	public void CreateBanner(MopubBannerSize size, MopubBannerPos pos, MoPubBannerSlideInTransition transitionType, float transitionDur)
	{
		// Banner dimensions are multiplied by screen density to get pixels. Example: 320x50 at
		// density 2 on a 1080x1920 screen gives x = 540 - 320 = 220 and y = 1920 - 100 = 1820.
		// Positions other than the two centred ones keep x and y at 0.
		Vector2 bannerSize = MopubUtils.DimensionsFor(size);
		int x = 0;
		int y = 0;
		float density = MoPubAndroid.getScreenDensity();

		if (pos == MopubBannerPos.CENTER_BOTTOM)
		{
			x = (int)(Screen.width / 2 - (bannerSize.x / 2.0f * density));
			y = (int)(Screen.height - (bannerSize.y * density));
		}
		else if (pos == MopubBannerPos.CENTER_TOP)
		{
			x = (int)(Screen.width / 2 - (bannerSize.x / 2.0f * density));
			y = 0;
		}
		Debug.Log("[" + Time.time + "] - " + GetType() + "::CreateBanner(" + size + ", pos=" + pos + ") " +
			"topLeftX=" + x + ", topLeftY=" + y);
		MoPubAndroid.setBannerKeywords(GetMoPubKeywords());
		MoPubAndroid.createBanner(m_APIDBanner, x, y);
	}

	public void RemoveBanner()
	{
		MoPubAndroid.destroyBanner();
	}

	public void ShowBanner(bool visible)
	{
		// hideBanner takes a hide flag, so the visible argument is inverted.
		MoPubAndroid.hideBanner(!visible);
	}

	private void LoadAndDisplayCallbackSuccess()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::LoadAndDisplayCallbackSuccess()");
		m_AdLoaded = true;
		m_AdDidFail = false;
		m_GotACallback = true;
	}

	private void LoadAndDisplayCallbackFailed()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::LoadAndDisplayCallbackFailed()");
		m_AdLoaded = false;
		m_AdDidFail = true;
		m_GotACallback = true;
	}

	private void BannerLoadAndDisplayCallbackSuccess()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::BannerLoadAndDisplayCallbackSuccess()");
		// A newly loaded banner is made visible at once by clearing the hide flag.
		MoPubAndroid.hideBanner(false);
	}

	private void BannerLoadAndDisplayCallbackFailed()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::BannerLoadAndDisplayCallbackFailed()");
	}

	private bool IsValid()
	{
		// Checks run in order: network, then banner ID, then interstitial ID. The first failure
		// logs and stops. The banner ID is required even for interstitial calls.
		if(!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability())
		{
			Debug.LogWarning("[" + Time.time + "] - " + GetType() + "::IsValid() - Mopub cannot run. No internet!");
			return false;
		}
		if(m_APIDBanner == string.Empty) 
		{
			Debug.LogError("[" + Time.time + "] - " + GetType() + "::IsValid() - Mopub m_APIDBanner is not setup!");
			return false;
		}
		if(m_APID == string.Empty) 
		{
			Debug.LogError("[" + Time.time + "] - " + GetType() + "::IsValid() - Mopub APID is not setup!");
			return false;
		}
		
		return true;
	}

	private string GetMoPubKeywords()
	{
		string mcc = ServiceLocator.Get.GetService<VersionService>().CarrierMCC();
		string mnc = ServiceLocator.Get.GetService<VersionService>().CarrierMNC();
		string wifi = "0";
		// Only local-area reachability counts as wifi; every other value leaves the default 0.
		switch (Application.internetReachability)
		{
			case NetworkReachability.NotReachable: 			
				wifi = "0"; 
				break;
			case NetworkReachability.ReachableViaCarrierDataNetwork: 
				wifi = "0"; 
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork: 
				wifi = "1"; 
				break;
		}

		// An empty carrier code is sent as -1. Example: empty MCC and MNC 01 over wifi gives
		// mcc:-1,mnc:01,wifi:1.
		if (mcc == string.Empty || mcc.Length == 0) {
			mcc = "-1";
		}
		
		 
		if (mnc == string.Empty || mnc.Length == 0) {
			mnc = "-1";
		}
		
		string mpKeywords = "mcc:" + mcc + ",mnc:" + mnc + ",wifi:" + wifi;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::GetMoPubKeywords() returned - " + mpKeywords);
		return mpKeywords;
	}
}
