public interface PlacePresenter
{
	Place Place { get; }
}
