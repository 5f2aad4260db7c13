/// <summary>
/// Fills a not-enough-currency alert for the selected item as the coins variant does, but its
/// message adds a line telling the player to play songs to earn more. The currency name comes from
/// the item's price, and the held quantity comes from the model's lookup for that currency.
/// OpenWith opens the alert with the given model.
/// </summary>
public class CyneVikClosetPurchaseFailedInsufCredPresenter : GenericModalAlertPopupPresenter<CyneVikClosetSelectedItemModel, CyneVikClosetPurchaseFailedInsufCredView>
{
	public CyneVikClosetPurchaseFailedInsufCredView InsufficientView
	{
		get { return View; }
	}
	
	protected override void SetupAlert()
	{
		string currencyName = Model.SelectedItem.Price.CurrencyId.DisplayName;
		
		View.HeaderText.Text = "Not Enough " + currencyName + "!";
		View.MessageText.Text = "You need more " + currencyName + " to purchase the " + Model.SelectedItem.DisplayName + ".\n Play songs to earn more.";
		View.ItemNameText.Text = Model.SelectedItem.DisplayName;
		View.ItemPriceText.Text = Model.SelectedItem.Price.Qty.ToString();
		View.YourCurrencyLabelText.Text = "Your " + Model.SelectedItem.Price.CurrencyId.DisplayName;		
		View.YourCurrencyQtyText.Text = Model.MyCurrencyQty(Model.SelectedItem.Price.CurrencyId).ToString();
		View.ItemPriceText.Text = Model.SelectedItem.Price.Qty.ToString();
		View.CancelText.Text = "Cancel";
	}
	
	public void OpenWith(CyneVikClosetSelectedItemModel model)
	{
		Open(model);
	}
}
