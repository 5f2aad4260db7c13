/*
 * Asks the player to confirm quitting gameplay. OK quits through the gameplay model, while Cancel
 * puts the model back into its options pause instead of resuming.
 */
using System;
using UnityEngine;

public class DLExitConfirmationAlertPresenter : GenericModalAlertPopupPresenter<DLGamePlayModel, MBModalAlertPopupView>
{
    protected override void SetupAlert()
    {
        m_view.HeaderText.Text          = LStr.Get("PSConfirmQuitingTitle");
        m_view.MessageText.Text         = LStr.Get("PSConfirmQuiting");
        m_view.CancelText.Text          = LStr.Get(LStr.ALERT_CANCEL);
        m_view.ConfirmText.Text         = LStr.Get(LStr.ALERT_OK);
    }

    protected override void OnConfirmClicked( object sender, EventArgs args )
    {
        Model.Quit();
    }
    
    protected override void OnCancelClicked( object sender, EventArgs args )
    {
        Model.Pause(DLPauseType.OPTIONS);
    }
}
