/// <summary>
/// The presenter of a place's screen.
/// </summary>
public interface PlacePresenter
{
	Place Place { get; }
}
