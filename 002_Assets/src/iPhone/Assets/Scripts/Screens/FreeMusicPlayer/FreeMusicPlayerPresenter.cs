/*
 * Shows a localized header and description with one download button. Binding attaches a click
 * handler and unbinding clears it. A click asks the network model for reachability and then either
 * opens the no-internet alert inherited from the base presenter or opens a fixed web address
 * through Application.OpenURL.
 */
using UnityEngine;

public class FreeMusicPlayerPresenter : SongMgmtScreenPresenter<DefaultModel, FreeMusicPlayerView> {
    //subclasses can override this to implement a different scene
	public override Place Place { get { return FreeMusicPlayerScreen.PLACE; } }
	
	protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_FREE_MUSIC_PLAYER; } }	

	static string LS_TITLE = "TWMFreeMPTitle";
	static string LS_DESC = "TWMDescLabel";

	public ScreenModel m_screenModel;

	protected override void ScreenGoSetup() {
		// The message wraps at 80% of screen width, e.g. a 1000-unit wide screen gives a maxWidth
		// of 800.
		m_view.MessageLabel.maxWidth = m_screenModel.ScreenWidth * 0.8f;

		m_view.HeaderLabel.Text = LStr.Get( LS_TITLE );
		m_view.HeaderLabel.SetCharacterSize( 0.7f );

		m_view.MessageLabel.Text = LStr.Get( LS_DESC );
	}
	
	protected override void ScreenGoLoaded() {
	}

	protected override void ScreenBind() {
		m_view.DownloadButtonAndroid.SetValueChangedDelegate (OnDownloadButtonClicked);
	}

	protected override void ScreenUnbind() {
		m_view.DownloadButtonAndroid.SetValueChangedDelegate (null);
	}

	void OnDownloadButtonClicked(IUIObject o) {
		// The returned flag picks the branch; false opens the alert, and the address is never
		// opened.
		bool internetAccessAvailable = ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability();
		if (!internetAccessAvailable) {
			(m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
		} else {
			Application.OpenURL("https://market.android.com/details?id=com.quavovel.lyricplayer.android");
		}
	}
}
