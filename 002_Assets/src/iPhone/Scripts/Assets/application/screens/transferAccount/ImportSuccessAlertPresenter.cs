/*
 * Shows the localized transfer-success alert; OK moves to the main menu and then closes the popup.
 * The model is not read here.
 */
using System;

using UnityEngine;
using Prime31;

public class ImportSuccessAlertPresenter : GenericModalAlertPopupPresenter<SongDownloadError, MBModalAlertPopupView>
{
    private const string LS_HEADER = "TAITransferSuccessAlertTitle";
    private const string LS_MESSAGE = "TAITransferSuccessAlertMessage";

    override protected void SetupAlert()
    {
        m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
        m_view.MessageLabel.Text = LStr.Get(LS_MESSAGE);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    override protected void OnCancelClicked(System.Object sender, EventArgs args)
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(MainMenuScreen.PLACE);
        Close();
    }
}
