/*
 * Warning alert for a player who already has the maximum referral reward. It has fixed English
 * text, and dismissing it returns to the main menu.
 */
using UnityEngine;

public class ReferralsFullAlertPresenter : TWSErrorAlertPopupPresenter
{
    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = "Warning";
        m_view.MessageLabel.Text = "You already received the maximum reward for referrals.";
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    protected override void OnCancelClicked(object sender, System.EventArgs args)
    {
        // Navigation is requested before Close, so dismissing this alert always leaves the
        // referral flow for the main menu.
        ServiceLocator.Get.GetService<AppController>()
            .GoToPlace(MainMenuScreen.PLACE);

        Close();
    }

}
