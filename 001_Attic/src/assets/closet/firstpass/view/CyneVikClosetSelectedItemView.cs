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
