/*
 * Loadable ad source with banner access, banner image loading and change notification.
 */
using System;
using UnityEngine;
using LitJson;

public interface AdManagerModel : LoadableModel
{
	event EventHandler AdChanged;
	AdDataModel GetBannerAd();
	void ChangeBanner();
	
    TTLoader<Texture2D> CreateBannerImageLoader();
	int NumAdsLoaded { get; }
}
