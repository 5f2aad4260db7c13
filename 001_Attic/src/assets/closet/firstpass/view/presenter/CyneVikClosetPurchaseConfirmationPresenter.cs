/// <summary>
/// Asks the player to confirm buying the selected item.
/// </summary>
public interface CyneVikClosetPurchaseConfirmationPresenter
{
    void OpenWith(CyneVikClosetSelectedItemModel model);
}
