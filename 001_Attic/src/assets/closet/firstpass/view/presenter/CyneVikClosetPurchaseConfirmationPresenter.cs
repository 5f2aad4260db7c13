public interface CyneVikClosetPurchaseConfirmationPresenter
{
    void OpenWith(CyneVikClosetSelectedItemModel model);
}
