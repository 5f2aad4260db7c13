public interface CyneVikClosetListView : View
{
	Presenter Presenter { get; }

	CyneVikClosetListPresenter ClosetListPresenter { get; }
}
