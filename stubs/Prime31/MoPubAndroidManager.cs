// Stand-in for Prime31's MoPub Android plugin event manager: the events of the native ad SDK.
using System;

public static class MoPubAndroidManager
{
	public static event Action onInterstitialLoadedEvent;
	public static event Action onInterstitialFailedEvent;
	public static event Action onAdLoadedEvent;
	public static event Action onAdFailedEvent;

	internal static void InterstitialFailed()
	{
		if (onInterstitialFailedEvent != null) onInterstitialFailedEvent();
	}
}
