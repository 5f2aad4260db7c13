/// <summary>
/// Where the presenters of a scene's places sign in.
/// </summary>
public interface PlacePresenterRegistry
{
	void RegisterPresenter(PlacePresenter presenter);
}
