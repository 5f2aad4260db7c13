/// <summary>
/// A presenter known by an id.
/// </summary>
public interface PresenterWithId : Presenter
{
	string Id { get; }
}
