/*
 * Offers the same MopubService interface and flags as AndroidMopubService but makes no SDK calls.
 * Requesting and showing an interstitial only validate, reset flags and log. The flags read by
 * IsAdLoaded and DidServiceFail become true only in the private load callbacks. The static ad unit
 * IDs and IsValid rules match AndroidMopubService, so ShowInterstitalAd still needs a network and
 * both IDs before it logs.
 */
using UnityEngine;

public class IOSMopubService : MonoBehaviour, MopubService
{
	private bool m_AdLoaded = false;
	private bool m_AdDidFail = false;
	/// <summary>
	/// Static and shared by every instance; IsValid treats an empty value as not configured.
	/// </summary>
	private static string m_APID = string.Empty;
	private static string m_APIDBanner = string.Empty;

	private void Awake()
	{
	}

	private void OnDestroy()
	{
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

		// Clears earlier results. IsAdLoaded has no received-callback gate here, so it reads false
		// until the success callback sets the flag.
		m_AdLoaded = false;
		m_AdDidFail = false;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::RequestInterstitalAd() - Loading Mopub ad!");
	}

	public void ShowInterstitalAd() 
	{
		if (!IsValid()) 
		{
			return;
		}

		// Both branches only log; no ad is displayed by this method.
		if (m_AdLoaded) 
		{
			Debug.Log("[" + Time.time + "] - " + GetType() + "::ShowInterstitalAd() - Showing Mopub ad!");
		} else {
			Debug.Log("[" + Time.time + "] - " + GetType() + "::ShowInterstitalAd() - Skipped, No Mopub ad was loaded!");
		}
	}

	public bool IsAdLoaded()
	{
		// Returns the flag directly, unlike AndroidMopubService, which also requires that some
		// callback has arrived.
		return m_AdLoaded;
	}

	public bool DidServiceFail()
	{
		return m_AdDidFail;
	}

	public void ReportAppOpened(string AppID)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::ReportAppOpened()");
	}

	public void CreateBanner(MopubBannerSize size, MopubBannerPos pos, MoPubBannerSlideInTransition transitionType, float transitionDur)
	{
	}

	public void RemoveBanner()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::RemoveBanner()");
	}

	public void ShowBanner(bool visible)
	{
	}

	private void LoadAndDisplayCallbackSuccess()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::LoadAndDisplayCallbackSuccess()");
		m_AdLoaded = true;
		m_AdDidFail = false;
	}

	private void LoadAndDisplayCallbackFailed()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::LoadAndDisplayCallbackFailed()");
		m_AdLoaded = false;
		m_AdDidFail = true;
	}

	private void BannerLoadAndDisplayCallbackSuccess()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::BannerLoadAndDisplayCallbackSuccess()");
	}

	private void BannerLoadAndDisplayCallbackFailed()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::BannerLoadAndDisplayCallbackFailed()");
	}

	private bool IsValid()
	{
		// Order is network, banner ID, then interstitial ID, so the banner ID must be set even for
		// interstitial calls.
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

	/// <summary>
	/// Builds the same mcc, mnc and wifi keyword string as AndroidMopubService. Empty carrier codes
	/// become -1, and wifi is 1 only for local-area reachability.
	/// </summary>
	private string GetMoPubKeywords()
	{
		string mcc = ServiceLocator.Get.GetService<VersionService>().CarrierMCC();
		string mnc = ServiceLocator.Get.GetService<VersionService>().CarrierMNC();
		string wifi = "0";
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
