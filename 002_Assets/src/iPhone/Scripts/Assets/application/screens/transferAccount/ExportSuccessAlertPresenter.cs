/*
 * Reports a finished export. The header shows the model's Message, which carries the user code,
 * and OK sends the app to the main menu before closing.
 */
using System;
using UnityEngine;
using Prime31;

public class ExportSuccessAlertPresenter : GenericModalAlertPopupPresenter<TWSError, MBModalAlertPopupView>
{
    private const string LS_PASS_MESSAGE = "TAXInstructionsLabel";

    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = Model.Message;
        m_view.MessageLabel.Text = LStr.Get(LS_PASS_MESSAGE);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    protected override void OnCancelClicked(System.Object sender, EventArgs args)
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(MainMenuScreen.PLACE);
        Close();
    }
}
