/*
 * Final purchase popup. It plays an optional success sound while setting its text, and its cancel
 * button dispatches the completion-confirmed message, which sends the player to song selection.
 */
using UnityEngine;

public class PurchaseCompletePopupPresenter : AbstractModalAlertPopupPresenter {
    public AudioSource m_PurchaseSuccessSfx;

    protected override void SetupAlert() {
        m_view.HeaderLabel.Text = "Purchase Complete";
        m_view.MessageLabel.Text = "Go on and continue to play\nwhile the songs are downloading";
        if (m_PurchaseSuccessSfx != null) {
            m_PurchaseSuccessSfx.PlayOneShot(m_PurchaseSuccessSfx.clip);
        }
    }

    protected override void OnCancelClicked(object sender, System.EventArgs args) {
        NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_COMPLETE_CONFIRMATION_CONFIRMED, Model);
    }
}
