/// <summary>
/// The app's version and the phone carrier, which Android's package manager and telephony
/// service would tell: here the version is the build's and there is no carrier.
/// </summary>
public class AndroidVersionService : VersionService
{
	private const string VERSION_NAME = "1.0";

	public string GetVersionName()
	{
		return VERSION_NAME;
	}

	public string CarrierName()
	{
		return string.Empty;
	}

	public string CarrierMCC()
	{
		return string.Empty;
	}

	public string CarrierMNC()
	{
		return string.Empty;
	}
}
