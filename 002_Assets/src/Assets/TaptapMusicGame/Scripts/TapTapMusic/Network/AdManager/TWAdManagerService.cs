/// <summary>
/// Builds the getAdsXML request with the app version name as a parameter and wraps the executed
/// result in an AdManagerRequest for parsing.
/// </summary>
public class TWAdManagerService : AdManagerService {
	
	public static string AD_MANAGER_GET_DEVICE = "getAdsXML";
	
	public override AdManagerRequest GetAdsByDeviceID() {
		TWRequestBuilder builder = new TWRequestBuilder(AD_MANAGER_GET_DEVICE)
			.AddParam(TWParam.VERSION, ServiceLocator.Get.GetService<VersionService>().GetVersionName());
		
		return new AdManagerRequest(builder.Execute());
	}
}
