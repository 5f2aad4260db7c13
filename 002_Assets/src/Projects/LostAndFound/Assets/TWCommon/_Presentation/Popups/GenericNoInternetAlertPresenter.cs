/*
 * Fills the error alert with the localized no-internet title, message and OK button text, keeping
 * the base button handling.
 */
#region
using UnityEngine;

#endregion

public class GenericNoInternetAlertPresenter : TWSErrorAlertPopupPresenter
{
	
	#region Interface members
	
	protected override void SetupAlert()
	{
        this.m_view.HeaderLabel.Text = LStr.Get(LStr.MUSIC_STORE_NO_INTERNET_ALERT_TITLE);
        this.m_view.MessageLabel.Text = LStr.Get(LStr.MUSIC_STORE_NO_INTERNET_ALERT_MSG);
        this.m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}

	#endregion
}
