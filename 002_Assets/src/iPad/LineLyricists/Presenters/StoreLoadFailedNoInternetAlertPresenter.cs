/*
 * Error alert for a store load without internet, with localized texts. Dismissing it goes to song
 * selection and then closes the alert.
 */
using System;

public class StoreLoadFailedNoInternetAlertPresenter : TWSErrorAlertPopupPresenter
{
	protected override void SetupAlert()
	{
		m_view.HeaderLabel.Text = LStr.Get(LStr.MUSIC_STORE_NO_INTERNET_ALERT_TITLE);
		m_view.MessageLabel.Text = LStr.Get(LStr.MUSIC_STORE_NO_INTERNET_ALERT_MSG);
		m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}
	
	protected override void OnCancelClicked(object sender, EventArgs args)
	{
		ServiceLocator.Get.GetService<AppController>().GoToPlace(SongSelectionScreen.PLACE);
		Close();
	}
}
