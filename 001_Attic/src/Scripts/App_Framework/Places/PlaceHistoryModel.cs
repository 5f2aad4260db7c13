using System.Collections.Generic;

/// <summary>
/// The places the user left, oldest first, for the back
/// buttons to return to.
/// </summary>
public interface PlaceHistoryModel
{
	IEnumerable<Place> History { get; }

	void PushPlace(Place place);

	Place PopPlace();

	void ClearHistory();
}
