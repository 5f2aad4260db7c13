/*
 * Ad service contract with enums for banner size, position and slide-in transition: request an
 * interstitial, check whether it is loaded, and show it; create a banner with a size, position,
 * transition and duration, then show, hide or remove it; report failures and app opens.
 */
using UnityEngine;

public enum MopubBannerSize
{
	S_320x50,
	S_300x250,
	S_728x90,
	S_160x600
}
//**** centered positions
public enum MopubBannerPos
{
	CENTER_TOP,
	CENTER_BOTTOM
}

public enum MoPubBannerSlideInTransition 
{
	None, 
	FromTop, 
	FromBottom, 
	FromLeft, 
	FromRight
}

//Service to interface with the MOPub Library.
public interface MopubService
{
	void RequestInterstitalAd();
	void ShowInterstitalAd();
	bool IsAdLoaded();
	bool DidServiceFail();
	void ReportAppOpened(string AppID);

	void CreateBanner(MopubBannerSize size, MopubBannerPos pos, MoPubBannerSlideInTransition transitionType, float transitionDur);
	void RemoveBanner();
	void ShowBanner(bool visible);

}
