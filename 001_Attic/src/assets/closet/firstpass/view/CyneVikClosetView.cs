public interface CyneVikClosetView : View
{
    CyneVikClosetPresenter ClosetPresenter { get; }

    CyneVikClosetListView ListView { get; }

    CyneVikClosetSelectedItemView SelectedItemView { get; }

    TTUIToggle ItemTypeToggle { get; set; }
}
