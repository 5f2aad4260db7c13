/*
 * Error alert for a failed refer-a-friend request. It uses fixed English text and a single
 * localized OK button.
 */
using UnityEngine;

public class ReferralsErrorAlertPresenter : TWSErrorAlertPopupPresenter
{
    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = "Error";
        m_view.MessageLabel.Text = "Refer a friend did not complete. Please make sure you have entered a valid email.";
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }
}
