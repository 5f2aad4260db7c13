/// <summary>
/// Alert view that adds text fields for the item name, its price, the currency label and the
/// currency quantity held.
/// </summary>
public abstract class CyneVikClosetPurchaseFailedInsufCoinsView : MBModalAlertPopupView
{
	public abstract TTUIText ItemNameText { get; }
	public abstract TTUIText ItemPriceText { get; }
	public abstract TTUIText YourCurrencyLabelText { get; }
	public abstract TTUIText YourCurrencyQtyText { get; }
}
