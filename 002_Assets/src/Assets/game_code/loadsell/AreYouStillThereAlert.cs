/*
 * Modal alert that asks an idle player whether they are still there. PauseMenuPresenter opens it
 * when play was paused for inactivity. Exit sends EXIT_GAME and closes the alert. Resume sends
 * RESUME_GAME_STILL_HERE.
 */
using UnityEngine;


public class AreYouStillThereAlert : GenericModalAlertPopupPresenter<NoModel, MBModalAlertPopupView>
{

    private static string LS_TITLE = "ADAreYouThereTitle";
    private static string LS_MSG = "ADAreYouThereMessage";
    private static string LS_BTN_RESUME = "PSResume";
    private static string LS_BTN_EXIT = "PSExit";

    protected override void SetupAlert()
    {
        m_view.HeaderText.Text = LStr.Get(LS_TITLE);
        m_view.MessageText.Text = LStr.Get(LS_MSG);
        m_view.CancelText.Text = LStr.Get(LS_BTN_EXIT);
        m_view.ConfirmText.Text = LStr.Get(LS_BTN_RESUME);
    }

    protected override void OnCancelClicked(object sender, System.EventArgs args)
    {
        NotificationBus.Get.Dispatch(LLNotifications.EXIT_GAME);
        Close();
    }

    protected override void OnConfirmClicked(object sender, System.EventArgs args)
    {
        // Unlike the exit path, this does not call Close; PauseMenuPresenter.Unbind closes the
        // alert along with the menu's other popups.
        NotificationBus.Get.Dispatch(LLNotifications.RESUME_GAME_STILL_HERE);
    }
}
