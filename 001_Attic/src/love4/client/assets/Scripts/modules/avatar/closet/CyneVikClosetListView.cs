/// <summary>
/// The list of the closet's items; its presenter lists the items of the
/// chosen type that the avatar's body can wear.
/// </summary>
public interface CyneVikClosetListView : View
{
	Presenter Presenter { get; }

	CyneVikClosetListPresenter ClosetListPresenter { get; }
}
