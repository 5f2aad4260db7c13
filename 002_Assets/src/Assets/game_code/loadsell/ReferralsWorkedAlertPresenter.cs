/*
 * Success alert for a sent referral, with fixed English text and a localized OK button.
 */
using UnityEngine;

public class ReferralsWorkedAlertPresenter : TWSErrorAlertPopupPresenter
{
    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = "Success";
        m_view.MessageLabel.Text = "When your friend opens the email, you will receive your reward.";
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }
}
