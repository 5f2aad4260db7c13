/// <summary>
/// Takes the user to a place. Returns true when the place
/// is reached at once, false when it comes later (a scene
/// has to load first).
/// </summary>
public interface PlaceController
{
	bool GoToPlace(Place place);
}
