/// <summary>
/// Confirmation popup presenter for a selected-item model. SetupAlert fills the header, message,
/// item name, price, currency label and the player's current amount from the model's selected item,
/// so the model needs a selected item when the popup opens. Confirm calls the model's PurchaseItem,
/// which only starts the purchase coroutine, and closes the popup without waiting for the result.
/// </summary>
public class CyneVikModalClosetPurchaseConfirmationPresenter : GenericModalAlertPopupPresenter<CyneVikClosetSelectedItemModel, CyneVikModalClosetPurchaseConfirmationView>, CyneVikClosetPurchaseConfirmationPresenter
{
    // Constructor
    public CyneVikModalClosetPurchaseConfirmationPresenter() { }

    public CyneVikClosetPurchaseConfirmationView ConfirmationView { get { return View; } }


    protected override void SetupAlert()
    {
        View.HeaderText.Text = "Purchase Item";
        View.MessageText.Text = "Do you want to get the\n" + Model.SelectedItem.DisplayName + "?";
        View.ItemNameText.Text = Model.SelectedItem.DisplayName;
        View.ItemPriceText.Text = Model.SelectedItem.Price.Qty.ToString();
        View.YourCurrencyLabelText.Text = "Your " + Model.SelectedItem.Price.CurrencyId.DisplayName;
        View.YourCurrencyQtyText.Text = Model.MyCurrencyQty(Model.SelectedItem.Price.CurrencyId).ToString();
        View.ItemPriceText.Text = Model.SelectedItem.Price.Qty.ToString();
        View.ConfirmText.Text = "Purchase";
        View.CancelText.Text = "Cancel";
    }


    public void OpenWith(CyneVikClosetSelectedItemModel model)
    {
        base.Open(model);
    }

    protected override void OnConfirmClicked(object sender, System.EventArgs args)
    {
        Model.PurchaseItem();
        Close();
    }
}
