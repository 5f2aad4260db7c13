/*
 * Implements MopubService with no ads: every action does nothing, while IsAdLoaded and
 * DidServiceFail both return true, so callers see loaded and failed at once.
 */
using UnityEngine;

public class PlaceholderMopubService : MonoBehaviour, MopubService
{
	private void Awake()
	{
	}

	private void OnDestroy()
	{
	}

	public void RequestInterstitalAd() { }

	public void ShowInterstitalAd() { }

	public bool IsAdLoaded() 
	{
		return true;
	}

	public bool DidServiceFail()
	{
		return true;
	}

	public void ReportAppOpened(string AppID) { }

	public void CreateBanner(MopubBannerSize size, MopubBannerPos pos, MoPubBannerSlideInTransition transitionType, float transitionDur) { }

	public void RemoveBanner() { }

	public void ShowBanner(bool visible) { }
}
