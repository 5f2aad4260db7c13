/*
 * Modal alert that asks the player to confirm quitting, opened from the pause menu's Exit button.
 * The title and message are localized, and the buttons use the shared cancel/OK strings. Confirm
 * sends EXIT_GAME, and the base presenter handles cancel.
 */
using UnityEngine;

public class ExitConfirmationAlertPresenter : GenericModalAlertPopupPresenter<TWSError, MBModalAlertPopupView>
{
    private static string LS_TITLE = "PSTitle2";
    private static string LS_MSG = "PSConfirmQuiting";

    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
        m_view.MessageLabel.Text = LStr.Get(LS_MSG);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_CANCEL);
        m_view.ConfirmButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    private void OnExitConfirm(IUIObject o)
    {
        NotificationBus.Get.Dispatch(LLNotifications.EXIT_GAME);
    }

    /// <summary>
    /// Binds the confirm button to OnExitConfirm, which only dispatches the exit notification; it
    /// does not close the alert.
    /// </summary>
    protected override void BindAdditionalButtons()
    {
        m_view.ConfirmButton.SetValueChangedDelegate(OnExitConfirm);
    }
}
