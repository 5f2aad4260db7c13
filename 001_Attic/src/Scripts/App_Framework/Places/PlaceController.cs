public interface PlaceController
{
	bool GoToPlace(Place place);
}
