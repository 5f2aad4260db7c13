/*
 * Shows a purchase-complete alert naming the selected item and plays the success sound once when a
 * sound source is set. OpenWith opens the alert with the given model.
 */
using UnityEngine;

public class CyneVikClosetPurchaseCompletePresenter : GenericModalAlertPopupPresenter<CyneVikClosetSelectedItemModel, MBModalAlertPopupView>
{
	public AudioSource m_PurchaseSuccessSfx;

	protected override void SetupAlert()
	{
		View.HeaderText.Text = "Purchase Complete";
		View.MessageText.Text = "Please enjoy your " + Model.SelectedItem.DisplayName;
		if (m_PurchaseSuccessSfx != null) {
			m_PurchaseSuccessSfx.PlayOneShot(m_PurchaseSuccessSfx.clip);
		}
	}
	
	public void OpenWith(CyneVikClosetSelectedItemModel model)
	{
		Open(model);
	}
}
