public interface PresenterWithId : Presenter
{
	string Id { get; }
}
