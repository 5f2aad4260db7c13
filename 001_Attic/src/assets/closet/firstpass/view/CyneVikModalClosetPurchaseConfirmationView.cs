/// <summary>
/// Modal purchase confirmation popup declaring text fields for item name, price, currency label and
/// the player's amount.
/// </summary>
public abstract class CyneVikModalClosetPurchaseConfirmationView : MBModalAlertPopupView, CyneVikClosetPurchaseConfirmationView
{
    public abstract TTUIText ItemNameText { get; }
    public abstract TTUIText ItemPriceText { get; }
    public abstract TTUIText YourCurrencyLabelText { get; }
    public abstract TTUIText YourCurrencyQtyText { get; }
}
