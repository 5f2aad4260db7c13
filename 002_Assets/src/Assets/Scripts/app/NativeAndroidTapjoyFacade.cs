using System;
using UnityEngine;

/// <summary>
/// Tapjoy's offer wall and featured apps through the native Android SDK, which can't run here:
/// each call is logged and nothing is shown; the offer wall closes at once.
/// </summary>
public class NativeAndroidTapjoyFacade : TapjoyFacade
{
    private static string s_appId = string.Empty;

    public event EventHandler TapJoyViewClosed;

    public static void SetTapJoyKeys(string appId, string secretKey)
    {
        s_appId = appId;
    }

    public void Init()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::Init() appId=" + s_appId);
    }

    public void ShowFeaturedApp()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::ShowFeaturedApp()");
    }

    public void ShowOffers()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::ShowOffers()");
        if (TapJoyViewClosed != null)
        {
            TapJoyViewClosed(this, EventArgs.Empty);
        }
    }

    public void ActionComplete(string actionId)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::ActionComplete(" + actionId + ")");
    }
}
