/*
 * Loads the ad list through the ad manager service and keeps it as an array with a current banner
 * index. After a load the index starts at a random entry. ChangeBanner advances it, wrapping to 0,
 * and raises AdChanged. GetBannerAd and CreateBannerImageLoader read the current entry, and the
 * loader uses its AdContent as a texture URL.
 */
using System;

using UnityEngine;

public class TWAdManagerModel : AbstractTWSModel<AdManagerRequest>, AdManagerModel {
	
	public event EventHandler 	AdChanged;
	
	private TWAdDataModel[] 	m_BannerList;
	private int 				m_BannerIndex;
	
	public AdManagerService m_AdManagerService;
	
	protected override AdManagerRequest CreateLoadRequest() {
        return GetAdManagerService().GetAdsByDeviceID();
	}

	
	protected override void ProcessSuccessResponse(AdManagerRequest req) {
		// If the list is empty, the index keeps its previous value; GetBannerAd still returns null
		// in that case.
		m_BannerList = req.BannerAdsList.ToArray();
		if(m_BannerList.Length > 0) {
			// The integer Range excludes its upper bound, so three ads give index 0, 1 or 2.
			m_BannerIndex = UnityEngine.Random.Range(0, m_BannerList.Length);
		}
	}
	
	protected override void DoUnload() {
		m_BannerList = null;
		m_BannerIndex = 0;
	}

	public int NumAdsLoaded {
		get {
			if(null == m_BannerList) {
				return 0;
			}
			return m_BannerList.Length;
		}
	}
	
	protected AdManagerService GetAdManagerService() {
		if(m_AdManagerService == null) {
			// If no service was assigned to the field, the concrete service component is added on
			// first use.
			m_AdManagerService = gameObject.AddComponent<TWAdManagerService>();
		}
		return m_AdManagerService;
	}
	
	
	
	
	public AdDataModel GetBannerAd() {
		if((m_BannerList == null) || (m_BannerList.Length == 0)) {
			return null;
		}
		
		// The clamp keeps the index in range even if the list shrank after a reload.
		return m_BannerList[ Mathf.Clamp(m_BannerIndex, 0, m_BannerList.Length-1) ];
	}
	
	public void ChangeBanner() {
		if((m_BannerList != null) && (m_BannerList.Length > 0)) {
			m_BannerIndex++;
			if(m_BannerIndex >= m_BannerList.Length) {
				m_BannerIndex = 0;
			}
			DispatchAdChanged();
		}
	}
	
	protected void DispatchAdChanged() {
		if(AdChanged != null) {
			AdChanged(this, EventArgs.Empty);
		}
	}
	
	public TTLoader<Texture2D> CreateBannerImageLoader() {
		AdDataModel bannerAd = GetBannerAd();
		if((bannerAd != null) && (bannerAd.AdContent != null)) {
		Debug.Log("[" + Time.time + "] " + GetType() + "::CreateBannerImageLoader url ='" + bannerAd.AdContent + "'");

			return new TTWWWLoader<Texture2D>(bannerAd.AdContent, this);
		}
		
		return null;
	}
	
	
}
