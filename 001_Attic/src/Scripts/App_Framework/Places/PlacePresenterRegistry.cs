public interface PlacePresenterRegistry
{
	void RegisterPresenter(PlacePresenter presenter);
}
