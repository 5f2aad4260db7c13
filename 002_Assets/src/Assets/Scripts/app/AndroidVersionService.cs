using UnityEngine;

/// <summary>
/// The app's version and the phone carrier, which Android's package manager and telephony
/// service would tell: here each call is logged, the version is the build's and there is no carrier.
/// </summary>
public class AndroidVersionService : VersionService
{
    private const string VERSION_NAME = "1.0";

    public string GetVersionName()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::GetVersionName()");
        return VERSION_NAME;
    }

    public string CarrierName()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::CarrierName()");
        return string.Empty;
    }

    public string CarrierMCC()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::CarrierMCC()");
        return string.Empty;
    }

    public string CarrierMNC()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::CarrierMNC()");
        return string.Empty;
    }
}
