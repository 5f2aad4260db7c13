/// <summary>
/// The item the avatar wears for the closet's item type: its name and
/// thumbnail, Remove, and its price and Buy while the player doesn't own it.
/// </summary>
public interface CyneVikClosetSelectedItemView : View
{
    Presenter Presenter { get; }

    CyneVikClosetSelectedItemPresenter ItemPresenter { get; }

    TTUIHidable Bkg { get; }

    TTUIText DisplayNameText { get; }

    TTUITexture Thumbnail { get; }

    TTUIText PriceText { get; }

    TTUIToggle CurrencySymbol { get; }

    TTUIClickable BuyClickable { get; }

    TTUIClickable RemoveClickable { get; }

    TTUIText RemoveClickableText { get; }
}
