/// <summary>
/// The closet: a list of items of the chosen item type and the item
/// the avatar wears for that type.
/// </summary>
public interface CyneVikClosetView : View
{
    CyneVikClosetPresenter ClosetPresenter { get; }

    CyneVikClosetListView ListView { get; }

    CyneVikClosetSelectedItemView SelectedItemView { get; }

    TTUIToggle ItemTypeToggle { get; set; }
}
