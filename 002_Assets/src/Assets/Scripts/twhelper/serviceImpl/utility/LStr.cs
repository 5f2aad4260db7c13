/*
 * Gives static access to localized strings. The constants are tags, and Get passes a tag through a
 * lazily created singleton to the LocalizationService from ServiceLocator, which is fetched on the
 * first lookup and cached.
 */
using UnityEngine;

public class LStr
{
	public static string MUSIC_STORE_NO_INTERNET_ALERT_TITLE = "MSNoInternetConnectionAlertTitle";
	public static string MUSIC_STORE_NO_INTERNET_ALERT_MSG = "MSNoInternetConnectionAlertMessage";
	
	public static string PURCHASE_FAILED_NO_INTERNET_ALERT_TITLE = "MSNoInternetConnectionPurchaseAlertTitle";
	public static string PURCHASE_FAILED_NO_INTERNET_ALERT_MSG = "MSNoInternetConnectionPurchaseAlertMessage";

	public static string FREE_DOWNLOAD_FAILED_NO_INTERNET_ALERT_TITLE = "FSNoInternetConnectionDownloadAlertTitle";
	public static string FREE_DOWNLOAD_FAILED_NO_INTERNET_ALERT_MSG = "FSNoInternetConnectionDownloadAlertMessage";
	
	public static string LIBRARY_DOWNLOAD_FAILED_NO_INTERNET_ALERT_TITLE = "LMNoInternetConnectionDownloadAlertTitle";
	public static string LIBRARY_DOWNLOAD_FAILED_NO_INTERNET_ALERT_MSG = "LMNoInternetConnectionDownloadAlertMessage";
	
	public static string ALERT_OK = "alertOK";
	public static string ALERT_CANCEL = "alertCancel";
	
	public static string Get(string tag) {
		return Instance.GetStr(tag);
	}
	
	/// <summary>
	/// Returns fixed English labels without a localization lookup; the region type shows as State,
	/// and any unknown type as Location.
	/// </summary>
	public static string RegionTypeDisplayName(string regionType) {
        if (regionType == RegionType.GLOBAL) {
            return "Global";
        }
        else if (regionType == RegionType.COUNTRY) {
            return "Country";
        }
        else if (regionType == RegionType.REGION) {
            return "State";
        }
        else if (regionType == RegionType.CITY) {
            return "City";
        }
        return "Location";
    }
	
	#region Lookup
	static LStr INSTANCE;
	private LocalizationService m_localizationService;
	
	public static LStr Instance {
		get {
			if (INSTANCE == null) {
				INSTANCE = new LStr();
			}
			return INSTANCE;
		}
	}
	
	public string GetStr(string tag) {
		// Resolved once; later lookups reuse the cached service reference.
		if (m_localizationService == null) {
			m_localizationService = ServiceLocator.Get.GetService<LocalizationService>();
		}
		
		// Returns whatever the service returns, which for StringFilesLocalizationService is null
		// for an unknown tag.
		return m_localizationService.GetString(tag);
	}
	#endregion Lookup
}
