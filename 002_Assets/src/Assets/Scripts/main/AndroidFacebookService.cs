using System;
using UnityEngine;

/// <summary>
/// Facebook through the native Android SDK, which can't run here: each call is logged,
/// there is never a valid session and no post is made.
/// </summary>
public class AndroidFacebookService : FacebookService
{
    private static string s_appId = string.Empty;

    public event EventHandler FacebookPostSuccess;

    public static void SetAPIDNKey(string appId, string appSecret)
    {
        s_appId = appId;
    }

    public void Init()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::Init() appId=" + s_appId);
    }

    public bool IsConnectionValid()
    {
        return false;
    }

    public void LogIn()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::LogIn()");
    }

    public void LogOut()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::LogOut()");
    }

    public void PostMessage(string message)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::PostMessage(" + message + ")");
    }

    public void PostMessageWithLink(string message, string link, string linkName)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::PostMessageWithLink(" + message + ", " + link + ")");
    }

    public void PostMessageWithLinkAndImage(string message, string link, string linkName, string linkToImage)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::PostMessageWithLinkAndImage(" + message + ", " + link + ")");
    }
}
