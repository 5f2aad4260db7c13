/*
 * Shows the same localized no-internet alert, but overrides both button handlers so that either
 * one sends the app to the main menu place and then closes the popup.
 */
#region
using System;
using UnityEngine;

#endregion

public class GenericNoInternetReturnToMainMenuAlertPresenter : TWSErrorAlertPopupPresenter
{
	
	#region Interface members
	
	protected override void SetupAlert()
	{
        this.m_view.HeaderLabel.Text = LStr.Get(LStr.MUSIC_STORE_NO_INTERNET_ALERT_TITLE);
        this.m_view.MessageLabel.Text = LStr.Get(LStr.MUSIC_STORE_NO_INTERNET_ALERT_MSG);
        this.m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}

    #endregion

    #region MBPresenter

    /// <summary>
    /// Navigation happens before Close in both handlers, so cancel and confirm behave the same.
    /// </summary>
    protected override void OnCancelClicked(object sender, EventArgs args)
    {
		ServiceLocator.Get.GetService<AppController>().GoToPlace(MainMenuScreen.PLACE);
		Close();
    }
    protected override void OnConfirmClicked(object sender, EventArgs args)
    {
		ServiceLocator.Get.GetService<AppController>().GoToPlace(MainMenuScreen.PLACE);
		Close();
    }

    #endregion
}
