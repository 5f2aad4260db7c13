using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localytics analytics through the native Android SDK, which can't run here: each call is logged.
/// </summary>
public class NativeAndroidLocalyticsFacade : LocalyticsFacade
{
    private static string s_appKey = string.Empty;

    public static void SetLocalyticsKey(string appKey)
    {
        s_appKey = appKey;
    }

    public void StartSession()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::StartSession() appKey=" + s_appKey);
    }

    public void TagEvent(string eventName)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::TagEvent(" + eventName + ")");
    }

    public void TagEventWithAttributes(string eventName, Dictionary<string, string> parameters)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::TagEventWithAttributes(" + eventName + ")");
    }

    public void TagScreen(string screenName)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::TagScreen(" + screenName + ")");
    }
}
