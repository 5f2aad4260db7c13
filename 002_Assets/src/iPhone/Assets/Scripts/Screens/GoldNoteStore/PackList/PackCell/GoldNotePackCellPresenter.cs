/*
 * Presents one gold note pack cell. Go writes the quantity with the currency name, the dollar
 * price and the message, then asks the network model to check reachability, and it repeats that
 * check on each reachability update event. Tapping the cell's background button dispatches a
 * purchase confirmation request that carries this pack.
 */
using System;

public class GoldNotePackCellPresenter : MBGenericViewComponentPresenter<GoldNotePackModel, GoldNotePackCellView> {
	public String m_currencyDisplayName = "Gold Notes";
	
	public override void Bind() {
		m_view.CellViewBkg.Button.SetValueChangedDelegate(OnBuyButtonClick);
		
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate += OnNetworkAccessUpdate;
		
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate += OnNetworkAccessUpdate;
	}
	
	public override void Go() {
		// With the default name, quantity 100 reads "100 Gold Notes".
		m_view.GoldNoteQtyLabel.Text = Model.GoldNoteQty + " " + m_currencyDisplayName;
		// Uses the same format as the confirmation alert, e.g. 9.5 shows as $9.50.
		m_view.PriceLabel.Text = String.Format ("{0:$#0.00}", Model.Price);
		m_view.MessageLabel.Text = Model.Message;
		
		UpdateBuyButtonNetworkStatus();
	}
	
	public override void Unbind() {
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate -= OnNetworkAccessUpdate;

		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate -= OnNetworkAccessUpdate;
		
		m_view.CellViewBkg.Button.SetValueChangedDelegate(null);
	}
	
	void OnBuyButtonClick(IUIObject obj) {
		NotificationBus.Get.Dispatch(LLNotifications.GOLD_NOTE_PURCHASE_CONFIRMATION_REQUESTED, Model);
	}
	
	void OnNetworkAccessUpdate(object sender, EventArgs args) {
		UpdateBuyButtonNetworkStatus();
	}
	
	void UpdateBuyButtonNetworkStatus() {
		ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability();
	}
}
